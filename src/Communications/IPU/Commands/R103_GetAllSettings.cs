namespace SettingTool.Communications.IPU.Commands
{
    /// <summary>
    /// Sends R103 with its index, for example "R103,0"; the reply holds the 23 values of all settings.
    /// </summary>
    public class R103_GetAllSettings : Xxxx_Command
    {
        /// <summary>
        /// R103
        /// </summary>
        private static readonly string commandString = "R103";

        public R103_GetAllSettings(ICommunication communication, string index) : base(communication)
        {
            this.CommandString = commandString;
            this.ParameterString = new string[] { index };
        }

        protected override string CommandString { get; }

        protected override string[] ParameterString { get; }
    }
}
