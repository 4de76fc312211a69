namespace SettingTool.Communications.IPU.Commands
{
    /// <summary>
    /// Sends R132; the reply holds the LD auto reflect rate.
    /// </summary>
    public class R132_GetLDAutoRefrectRate : Xxxx_Command
    {
        /// <summary>
        /// R132
        /// </summary>
        private static readonly string commandString = "R132";

        public R132_GetLDAutoRefrectRate(ICommunication communication) : base(communication)
        {
            this.CommandString = commandString;
            this.ParameterString = new string[] { };
        }

        protected override string CommandString { get; }

        protected override string[] ParameterString { get; }
    }
}
