namespace SettingTool.Communications.IPU.Commands
{
    /// <summary>
    /// Sends W133 with the two LD auto LD power limits in the order R133 gives them.
    /// </summary>
    public class W133_SetLDAutoLDPowerLimit : Xxxx_Command
    {
        /// <summary>
        /// W133
        /// </summary>
        private static readonly string commandString = "W133";

        public W133_SetLDAutoLDPowerLimit(ICommunication communication, string limit1, string limit2) : base(communication)
        {
            this.CommandString = commandString;
            this.ParameterString = new string[] { limit1, limit2 };
        }

        protected override string CommandString { get; }

        protected override string[] ParameterString { get; }
    }
}
