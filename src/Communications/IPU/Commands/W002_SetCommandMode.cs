namespace SettingTool.Communications.IPU.Commands
{
    /// <summary>
    /// Sends W002 with the command mode, for example "W002,0".
    /// </summary>
    public class W002_SetCommandMode : Xxxx_Command
    {
        /// <summary>
        /// W002
        /// </summary>
        private static readonly string commandString = "W002";

        public W002_SetCommandMode(ICommunication communication, string mode) : base(communication)
        {
            this.CommandString = commandString;
            this.ParameterString = new string[] { mode };
        }

        protected override string CommandString { get; }

        protected override string[] ParameterString { get; }
    }
}
