namespace SettingTool.Communications.IPU.Commands
{
    /// <summary>
    /// Sends W132 with the LD auto reflect rate as its only parameter.
    /// </summary>
    public class W132_SetLDAutoRefrectRate : Xxxx_Command
    {
        /// <summary>
        /// W132
        /// </summary>
        private static readonly string commandString = "W132";

        public W132_SetLDAutoRefrectRate(ICommunication communication, string refrectRate) : base(communication)
        {
            this.CommandString = commandString;
            this.ParameterString = new string[] { refrectRate };
        }

        protected override string CommandString { get; }

        protected override string[] ParameterString { get; }
    }
}
