namespace SettingTool.Communications.IPU.Commands
{
    /// <summary>
    /// Sends R114; the reply holds the trigger mode.
    /// </summary>
    public class R114_GetTriggerMode : Xxxx_Command
    {
        /// <summary>
        /// R114
        /// </summary>
        private static readonly string commandString = "R114";

        public R114_GetTriggerMode(ICommunication communication) : base(communication)
        {
            this.CommandString = commandString;
            this.ParameterString = new string[] { };
        }

        protected override string CommandString { get; }

        protected override string[] ParameterString { get; }
    }
}
