namespace SettingTool.Communications.IPU.Commands
{
    /// <summary>
    /// Sends R131; the reply holds the LD auto logic type.
    /// </summary>
    public class R131_GetLDAutoLogicType : Xxxx_Command
    {
        /// <summary>
        /// R131
        /// </summary>
        private static readonly string commandString = "R131";

        public R131_GetLDAutoLogicType(ICommunication communication) : base(communication)
        {
            this.CommandString = commandString;
            this.ParameterString = new string[] { };
        }

        protected override string CommandString { get; }

        protected override string[] ParameterString { get; }
    }
}
