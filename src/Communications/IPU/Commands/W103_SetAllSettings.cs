using System.Linq;

namespace SettingTool.Communications.IPU.Commands
{
    /// <summary>
    /// Sends W103 with its index and then the 23 values of all settings, in the order R103 gives
    /// them, for example "W103,0,1,2,...".
    /// </summary>
    public class W103_SetAllSettings : Xxxx_Command
    {
        /// <summary>
        /// W103
        /// </summary>
        private static readonly string commandString = "W103";

        public W103_SetAllSettings(ICommunication communication, string index, params string[] settings) : base(communication)
        {
            this.CommandString = commandString;
            this.ParameterString = new string[] { index }.Concat(settings).ToArray();
        }

        protected override string CommandString { get; }

        protected override string[] ParameterString { get; }
    }
}
