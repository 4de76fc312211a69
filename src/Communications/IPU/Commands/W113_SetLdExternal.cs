namespace SettingTool.Communications.IPU.Commands
{
    /// <summary>
    /// Sends W113 with the LD external setting as its only parameter, for example "W113,1".
    /// </summary>
    public class W113_SetLdExternal : Xxxx_Command
    {
        /// <summary>
        /// W113
        /// </summary>
        private static readonly string commandString = "W113";

        public W113_SetLdExternal(ICommunication communication, string ldExternal) : base(communication)
        {
            this.CommandString = commandString;
            this.ParameterString = new string[] { ldExternal };
        }

        protected override string CommandString { get; }

        protected override string[] ParameterString { get; }
    }
}
