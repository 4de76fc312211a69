namespace SettingTool.Communications.IPU.Commands
{
    /// <summary>
    /// Sends R115; the reply holds the trigger interval.
    /// </summary>
    public class R115_GetTriggerInterval : Xxxx_Command
    {
        /// <summary>
        /// R115
        /// </summary>
        private static readonly string commandString = "R115";

        public R115_GetTriggerInterval(ICommunication communication) : base(communication)
        {
            this.CommandString = commandString;
            this.ParameterString = new string[] { };
        }

        protected override string CommandString { get; }

        protected override string[] ParameterString { get; }
    }
}
