namespace SettingTool.Communications.IPU.Commands
{
    /// <summary>
    /// Sends R128; the reply holds the zero point as X and Y.
    /// </summary>
    public class R128_GetZeroValue : Xxxx_Command
    {
        /// <summary>
        /// R128
        /// </summary>
        private static readonly string commandString = "R128";

        public R128_GetZeroValue(ICommunication communication) : base(communication)
        {
            this.CommandString = commandString;
            this.ParameterString = new string[] { };
        }

        protected override string CommandString { get; }

        protected override string[] ParameterString { get; }
    }
}
