namespace SettingTool.Communications.IPU.Commands
{
    /// <summary>
    /// Sends R133; the reply holds the two LD auto LD power limits.
    /// </summary>
    public class R133_GetLDAutoLDPowerLimit : Xxxx_Command
    {
        /// <summary>
        /// R133
        /// </summary>
        private static readonly string commandString = "R133";

        public R133_GetLDAutoLDPowerLimit(ICommunication communication) : base(communication)
        {
            this.CommandString = commandString;
            this.ParameterString = new string[] { };
        }

        protected override string CommandString { get; }

        protected override string[] ParameterString { get; }
    }
}
