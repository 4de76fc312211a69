/*
 * Supplies code W125 with the calibration mode as its single parameter. Mode "1" is sent as
 * W125,1, and success depends on the reply's first comma field being W125.
 */
namespace SettingTool.Communications.IPU.Commands
{
    public class W125_SetCalibrationMode : Xxxx_Command
    {
        /// <summary>
        /// W125
        /// </summary>
        private static readonly string commandString = "W125";

        public W125_SetCalibrationMode(ICommunication communication, string mode) : base(communication)
        {
            this.CommandString = commandString;
            this.ParameterString = new string[] { mode };
        }

        protected override string CommandString { get; }

        protected override string[] ParameterString { get; }
    }
}
