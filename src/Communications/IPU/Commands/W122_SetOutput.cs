/*
 * Supplies code W122 with a parameter list of mode then connection. For "1" and "0" the sent line
 * is W122,1,0, and success requires the reply's first field to be W122.
 */
namespace SettingTool.Communications.IPU.Commands
{
    public class W122_SetOutput : Xxxx_Command
    {
        /// <summary>
        /// W122
        /// </summary>
        private static readonly string commandString = "W122";

        public W122_SetOutput(ICommunication communication, string mode, string connection, string format = "") : base(communication)
        {
            this.CommandString = commandString;
            this.ParameterString = new string[] { mode, connection};
        }

        protected override string CommandString { get; }

        protected override string[] ParameterString { get; }
    }
}
