namespace SettingTool.Communications.IPU.Commands
{
    /// <summary>
    /// Sends R129; the reply holds the raw mode.
    /// </summary>
    public class R129_GetRawMode : Xxxx_Command
    {
        /// <summary>
        /// R129
        /// </summary>
        private static readonly string commandString = "R129";

        public R129_GetRawMode(ICommunication communication) : base(communication)
        {
            this.CommandString = commandString;
            this.ParameterString = new string[] { };
        }

        protected override string CommandString { get; }

        protected override string[] ParameterString { get; }
    }
}
