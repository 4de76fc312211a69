namespace SettingTool.Communications.IPU.Commands
{
    /// <summary>
    /// Sends R081; the reply holds the RS-232C setting.
    /// </summary>
    public class R081_GetRs232c : Xxxx_Command
    {
        /// <summary>
        /// R081
        /// </summary>
        private static readonly string commandString = "R081";

        public R081_GetRs232c(ICommunication communication) : base(communication)
        {
            this.CommandString = commandString;
            this.ParameterString = new string[] { };
        }

        protected override string CommandString { get; }

        protected override string[] ParameterString { get; }
    }
}
