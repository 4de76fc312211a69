namespace SettingTool.Communications.IPU.Commands
{
    /// <summary>
    /// Sends W131 with the LD auto logic type as its only parameter.
    /// </summary>
    public class W131_SetLDAutoLogicType : Xxxx_Command
    {
        /// <summary>
        /// W131
        /// </summary>
        private static readonly string commandString = "W131";

        public W131_SetLDAutoLogicType(ICommunication communication, string logicType) : base(communication)
        {
            this.CommandString = commandString;
            this.ParameterString = new string[] { logicType };
        }

        protected override string CommandString { get; }

        protected override string[] ParameterString { get; }
    }
}
