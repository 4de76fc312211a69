namespace SettingTool.Communications.IPU.Commands
{
    /// <summary>
    /// Sends R127; the reply holds the zero point mode.
    /// </summary>
    public class R127_GetZeroMode : Xxxx_Command
    {
        /// <summary>
        /// R127
        /// </summary>
        private static readonly string commandString = "R127";

        public R127_GetZeroMode(ICommunication communication) : base(communication)
        {
            this.CommandString = commandString;
            this.ParameterString = new string[] { };
        }

        protected override string CommandString { get; }

        protected override string[] ParameterString { get; }
    }
}
