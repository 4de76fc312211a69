/*
 * Supplies code W127 with the mode as its sole parameter. Mode "0" is written as W127,0, and the
 * command succeeds when the reply's first field is W127.
 */
namespace SettingTool.Communications.IPU.Commands
{
    public class W127_SetZeroMode : Xxxx_Command
    {
        /// <summary>
        /// W127
        /// </summary>
        private static readonly string commandString = "W127";

        public W127_SetZeroMode(ICommunication communication, string mode) : base(communication)
        {
            this.CommandString = commandString;
            this.ParameterString = new string[] { mode };
        }

        protected override string CommandString { get; }

        protected override string[] ParameterString { get; }
    }
}
