/*
 * Supplies code W120 with five parameters in this fixed order: rotation, inversion, unit, cross,
 * angle. Values 0,1,0,1,0 are sent as W120,0,1,0,1,0, and success needs W120 as the reply's first
 * field.
 */
namespace SettingTool.Communications.IPU.Commands
{
    public class W120_SetDisplay : Xxxx_Command
    {
        /// <summary>
        /// W120
        /// </summary>
        private static readonly string commandString = "W120";

        public W120_SetDisplay(ICommunication communication, string rotation, string inversion, string unit, string cross, string angle) : base(communication)
        {
            this.CommandString = commandString;
            this.ParameterString = new string[] { rotation, inversion, unit, cross, angle };
        }

        protected override string CommandString { get; }

        protected override string[] ParameterString { get; }
    }
}
