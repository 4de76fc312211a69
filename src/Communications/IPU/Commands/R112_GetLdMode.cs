namespace SettingTool.Communications.IPU.Commands
{
    /// <summary>
    /// Sends R112; the reply holds the LD mode.
    /// </summary>
    public class R112_GetLdMode : Xxxx_Command
    {
        /// <summary>
        /// R112
        /// </summary>
        private static readonly string commandString = "R112";

        public R112_GetLdMode(ICommunication communication) : base(communication)
        {
            this.CommandString = commandString;
            this.ParameterString = new string[] { };
        }

        protected override string CommandString { get; }

        protected override string[] ParameterString { get; }
    }
}
