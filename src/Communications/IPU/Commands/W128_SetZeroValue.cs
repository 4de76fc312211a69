/*
 * Supplies code W128 with x then y as parameters. For x "10" and y "20" the base class sends
 * W128,10,20 and expects W128 as the reply's first field.
 */
namespace SettingTool.Communications.IPU.Commands
{
    public class W128_SetZeroValue : Xxxx_Command
    {
        /// <summary>
        /// W128
        /// </summary>
        private static readonly string commandString = "W128";

        public W128_SetZeroValue(ICommunication communication, string x, string y) : base(communication)
        {
            this.CommandString = commandString;
            this.ParameterString = new string[] { x, y };
        }

        protected override string CommandString { get; }

        protected override string[] ParameterString { get; }
    }
}
