namespace SettingTool.Communications.IPU.Commands
{
    /// <summary>
    /// Sends R080; the reply holds the IPU model, serial, version, MAC address and made date, then the head's.
    /// </summary>
    public class R080_GetSystemInfo : Xxxx_Command
    {
        /// <summary>
        /// R080
        /// </summary>
        private static readonly string commandString = "R080";

        public R080_GetSystemInfo(ICommunication communication) : base(communication)
        {
            this.CommandString = commandString;
            this.ParameterString = new string[] { };
        }

        protected override string CommandString { get; }

        protected override string[] ParameterString { get; }
    }
}
