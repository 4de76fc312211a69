/*
 * Supplies code W121 with three parameters in order: mode, ratio, value. For "1", "2" and "50" the
 * base class sends W121,1,2,50 and expects W121 back as the first field.
 */
namespace SettingTool.Communications.IPU.Commands
{
    public class W121_SetZoom : Xxxx_Command
    {
        /// <summary>
        /// W121
        /// </summary>
        private static readonly string commandString = "W121";

        public W121_SetZoom(ICommunication communication, string mode, string ratio, string value) : base(communication)
        {
            this.CommandString = commandString;
            this.ParameterString = new string[] { mode, ratio, value };
        }

        protected override string CommandString { get; }

        protected override string[] ParameterString { get; }
    }
}
