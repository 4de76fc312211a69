namespace SettingTool.Communications.IPU.Commands
{
    /// <summary>
    /// Sends W081 with the RS-232C setting, for example "W081,3".
    /// </summary>
    public class W081_SetRs232c : Xxxx_Command
    {
        /// <summary>
        /// W081
        /// </summary>
        private static readonly string commandString = "W081";

        public W081_SetRs232c(ICommunication communication, string rs232c) : base(communication)
        {
            this.CommandString = commandString;
            this.ParameterString = new string[] { rs232c };
        }

        protected override string CommandString { get; }

        protected override string[] ParameterString { get; }
    }
}
