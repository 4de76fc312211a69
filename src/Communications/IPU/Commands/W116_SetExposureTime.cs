/*
 * Supplies code W116 with the exposure time as its single parameter. For "500" the base Execute
 * writes W116,500 and succeeds only when the reply's first field equals W116.
 */
namespace SettingTool.Communications.IPU.Commands
{
    public class W116_SetExposureTime : Xxxx_Command
    {
        /// <summary>
        /// W116
        /// </summary>
        private static readonly string commandString = "W116";

        public W116_SetExposureTime(ICommunication communication, string exposureTime) : base(communication)
        {
            this.CommandString = commandString;
            this.ParameterString = new string[] { exposureTime };
        }

        protected override string CommandString { get; }

        protected override string[] ParameterString { get; }
    }
}
