namespace SettingTool.Communications.IPU.Commands
{
    /// <summary>
    /// Sends W112 with the LD mode as its only parameter, for example "W112,0".
    /// </summary>
    public class W112_SetLdMode : Xxxx_Command
    {
        /// <summary>
        /// W112
        /// </summary>
        private static readonly string commandString = "W112";

        public W112_SetLdMode(ICommunication communication, string ldMode) : base(communication)
        {
            this.CommandString = commandString;
            this.ParameterString = new string[] { ldMode };
        }

        protected override string CommandString { get; }

        protected override string[] ParameterString { get; }
    }
}
