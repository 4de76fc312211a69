/*
 * Supplies code W115 with the trigger interval as its one parameter. An interval of "100" is sent
 * as W115,100, and success requires the reply's first comma field to be W115.
 */
namespace SettingTool.Communications.IPU.Commands
{
    public class W115_SetTriggerInterval : Xxxx_Command
    {
        /// <summary>
        /// W115
        /// </summary>
        private static readonly string commandString = "W115";

        public W115_SetTriggerInterval(ICommunication communication, string triggerInterval) : base(communication)
        {
            this.CommandString = commandString;
            this.ParameterString = new string[] { triggerInterval };
        }

        protected override string CommandString { get; }

        protected override string[] ParameterString { get; }
    }
}
