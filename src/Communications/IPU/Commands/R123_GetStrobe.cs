namespace SettingTool.Communications.IPU.Commands
{
    /// <summary>
    /// Sends R123; the reply holds the strobe delay and period.
    /// </summary>
    public class R123_GetStrobe : Xxxx_Command
    {
        /// <summary>
        /// R123
        /// </summary>
        private static readonly string commandString = "R123";

        public R123_GetStrobe(ICommunication communication) : base(communication)
        {
            this.CommandString = commandString;
            this.ParameterString = new string[] { };
        }

        protected override string CommandString { get; }

        protected override string[] ParameterString { get; }
    }
}
