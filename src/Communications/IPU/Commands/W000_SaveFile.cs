/*
 * Supplies code W000 with the file number as its sole parameter. For number "1" the base Execute
 * sends the line W000,1, and it succeeds when the reply's first field is W000.
 */
namespace SettingTool.Communications.IPU.Commands
{
    public class W000_SaveFile : Xxxx_Command
    {
        /// <summary>
        /// W000
        /// </summary>
        private static readonly string commandString = "W000";

        public W000_SaveFile(ICommunication communication, string fileNumber) : base(communication)
        {
            this.CommandString = commandString;
            this.ParameterString = new string[] { fileNumber };
        }

        protected override string CommandString { get; }

        protected override string[] ParameterString { get; }
    }
}
