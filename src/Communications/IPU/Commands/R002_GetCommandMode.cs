namespace SettingTool.Communications.IPU.Commands
{
    /// <summary>
    /// Sends R002; the reply holds the command mode, 0 for Normal and 1 for Extended.
    /// </summary>
    public class R002_GetCommandMode : Xxxx_Command
    {
        /// <summary>
        /// R002
        /// </summary>
        private static readonly string commandString = "R002";

        public R002_GetCommandMode(ICommunication communication) : base(communication)
        {
            this.CommandString = commandString;
            this.ParameterString = new string[] { };
        }

        protected override string CommandString { get; }

        protected override string[] ParameterString { get; }
    }
}
