namespace SettingTool.Communications.IPU.Commands
{
    /// <summary>
    /// Sends W083 with the four FTP server values in the order R083 gives them.
    /// </summary>
    public class W083_SetFtpServer : Xxxx_Command
    {
        /// <summary>
        /// W083
        /// </summary>
        private static readonly string commandString = "W083";

        public W083_SetFtpServer(ICommunication communication, string value1, string value2, string value3, string value4) : base(communication)
        {
            this.CommandString = commandString;
            this.ParameterString = new string[] { value1, value2, value3, value4 };
        }

        protected override string CommandString { get; }

        protected override string[] ParameterString { get; }
    }
}
