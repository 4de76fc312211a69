/*
 * Supplies code W126 with the calibration value as its one parameter. For "2.5" the base Execute
 * writes W126,2.5 and succeeds when the reply's first field equals W126.
 */
namespace SettingTool.Communications.IPU.Commands
{
    public class W126_SetCalibrationValue : Xxxx_Command
    {
        /// <summary>
        /// W126
        /// </summary>
        private static readonly string commandString = "W126";

        public W126_SetCalibrationValue(ICommunication communication, string value) : base(communication)
        {
            this.CommandString = commandString;
            this.ParameterString = new string[] { value };
        }

        protected override string CommandString { get; }

        protected override string[] ParameterString { get; }
    }
}
