/*
 * Supplies code W114 with the trigger mode as its only parameter. For mode "0" the base class
 * writes W114,0 and reports success when the reply's first field is W114.
 */
namespace SettingTool.Communications.IPU.Commands
{
    public class W114_SetTriggerMode : Xxxx_Command
    {
        /// <summary>
        /// W114
        /// </summary>
        private static readonly string commandString = "W114";

        public W114_SetTriggerMode(ICommunication communication, string triggerMode) : base(communication)
        {
            this.CommandString = commandString;
            this.ParameterString = new string[] { triggerMode };
        }

        protected override string CommandString { get; }

        protected override string[] ParameterString { get; }
    }
}
