/*
 * Supplies code W124 with the threshold as its only parameter. A threshold of "128" is sent as
 * W124,128, and the base class succeeds when W124 is echoed first.
 */
namespace SettingTool.Communications.IPU.Commands
{
    public class W124_SetThreshold : Xxxx_Command
    {
        /// <summary>
        /// W124
        /// </summary>
        private static readonly string commandString = "W124";

        public W124_SetThreshold(ICommunication communication, string threshold) : base(communication)
        {
            this.CommandString = commandString;
            this.ParameterString = new string[] { threshold };
        }

        protected override string CommandString { get; }

        protected override string[] ParameterString { get; }
    }
}
