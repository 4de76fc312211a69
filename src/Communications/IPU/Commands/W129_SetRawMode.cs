/*
 * Supplies code W129 with the mode as its only parameter. Mode "1" is sent as W129,1, and success
 * requires the reply's first comma field to be W129.
 */
namespace SettingTool.Communications.IPU.Commands
{
    public class W129_SetRawMode : Xxxx_Command
    {
        /// <summary>
        /// W129
        /// </summary>
        private static readonly string commandString = "W129";

        public W129_SetRawMode(ICommunication communication, string mode) : base(communication)
        {
            this.CommandString = commandString;
            this.ParameterString = new string[] { mode };
        }

        protected override string CommandString { get; }

        protected override string[] ParameterString { get; }
    }
}
