namespace SettingTool.Communications.IPU.Commands
{
    /// <summary>
    /// Sends R125; the reply holds the calibration mode.
    /// </summary>
    public class R125_GetCalibrationMode : Xxxx_Command
    {
        /// <summary>
        /// R125
        /// </summary>
        private static readonly string commandString = "R125";

        public R125_GetCalibrationMode(ICommunication communication) : base(communication)
        {
            this.CommandString = commandString;
            this.ParameterString = new string[] { };
        }

        protected override string CommandString { get; }

        protected override string[] ParameterString { get; }
    }
}
