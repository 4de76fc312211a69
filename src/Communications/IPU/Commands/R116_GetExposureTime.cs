namespace SettingTool.Communications.IPU.Commands
{
    /// <summary>
    /// Sends R116; the reply holds the exposure time.
    /// </summary>
    public class R116_GetExposureTime : Xxxx_Command
    {
        /// <summary>
        /// R116
        /// </summary>
        private static readonly string commandString = "R116";

        public R116_GetExposureTime(ICommunication communication) : base(communication)
        {
            this.CommandString = commandString;
            this.ParameterString = new string[] { };
        }

        protected override string CommandString { get; }

        protected override string[] ParameterString { get; }
    }
}
