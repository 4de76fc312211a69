namespace SettingTool.Communications.IPU.Commands
{
    /// <summary>
    /// Sends W111 with the LD power as its only parameter, for example "W111,50".
    /// </summary>
    public class W111_SetLdPower : Xxxx_Command
    {
        /// <summary>
        /// W111
        /// </summary>
        private static readonly string commandString = "W111";

        public W111_SetLdPower(ICommunication communication, string ldPower) : base(communication)
        {
            this.CommandString = commandString;
            this.ParameterString = new string[] { ldPower };
        }

        protected override string CommandString { get; }

        protected override string[] ParameterString { get; }
    }
}
