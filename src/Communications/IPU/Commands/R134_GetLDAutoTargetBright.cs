namespace SettingTool.Communications.IPU.Commands
{
    /// <summary>
    /// Sends R134; the reply holds the LD auto target bright.
    /// </summary>
    public class R134_GetLDAutoTargetBright : Xxxx_Command
    {
        /// <summary>
        /// R134
        /// </summary>
        private static readonly string commandString = "R134";

        public R134_GetLDAutoTargetBright(ICommunication communication) : base(communication)
        {
            this.CommandString = commandString;
            this.ParameterString = new string[] { };
        }

        protected override string CommandString { get; }

        protected override string[] ParameterString { get; }
    }
}
