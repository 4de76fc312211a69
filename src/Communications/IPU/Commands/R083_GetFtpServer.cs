namespace SettingTool.Communications.IPU.Commands
{
    /// <summary>
    /// Sends R083; the reply holds the four FTP server values.
    /// </summary>
    public class R083_GetFtpServer : Xxxx_Command
    {
        /// <summary>
        /// R083
        /// </summary>
        private static readonly string commandString = "R083";

        public R083_GetFtpServer(ICommunication communication) : base(communication)
        {
            this.CommandString = commandString;
            this.ParameterString = new string[] { };
        }

        protected override string CommandString { get; }

        protected override string[] ParameterString { get; }
    }
}
