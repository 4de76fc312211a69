/*
 * Supplies code W123 with delay then period as parameters. Delay "10" and period "20" produce the
 * line W123,10,20, which succeeds when the reply's first field is W123.
 */
namespace SettingTool.Communications.IPU.Commands
{
    public class W123_SetStrobe : Xxxx_Command
    {
        /// <summary>
        /// W123
        /// </summary>
        private static readonly string commandString = "W123";

        public W123_SetStrobe(ICommunication communication, string delay, string period) : base(communication)
        {
            this.CommandString = commandString;
            this.ParameterString = new string[] { delay, period };
        }

        protected override string CommandString { get; }

        protected override string[] ParameterString { get; }
    }
}
