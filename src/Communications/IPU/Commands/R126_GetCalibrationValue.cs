namespace SettingTool.Communications.IPU.Commands
{
    /// <summary>
    /// Sends R126; the reply holds the calibration value.
    /// </summary>
    public class R126_GetCalibrationValue : Xxxx_Command
    {
        /// <summary>
        /// R126
        /// </summary>
        private static readonly string commandString = "R126";

        public R126_GetCalibrationValue(ICommunication communication) : base(communication)
        {
            this.CommandString = commandString;
            this.ParameterString = new string[] { };
        }

        protected override string CommandString { get; }

        protected override string[] ParameterString { get; }
    }
}
