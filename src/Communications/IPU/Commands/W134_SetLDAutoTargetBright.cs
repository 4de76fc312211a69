namespace SettingTool.Communications.IPU.Commands
{
    /// <summary>
    /// Sends W134 with the LD auto target bright as its only parameter.
    /// </summary>
    public class W134_SetLDAutoTargetBright : Xxxx_Command
    {
        /// <summary>
        /// W134
        /// </summary>
        private static readonly string commandString = "W134";

        public W134_SetLDAutoTargetBright(ICommunication communication, string targetBright) : base(communication)
        {
            this.CommandString = commandString;
            this.ParameterString = new string[] { targetBright };
        }

        protected override string CommandString { get; }

        protected override string[] ParameterString { get; }
    }
}
