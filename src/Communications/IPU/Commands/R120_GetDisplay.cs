namespace SettingTool.Communications.IPU.Commands
{
    /// <summary>
    /// Sends R120; the reply holds rotation, inversion, unit, cross and angle.
    /// </summary>
    public class R120_GetDisplay : Xxxx_Command
    {
        /// <summary>
        /// R120
        /// </summary>
        private static readonly string commandString = "R120";

        public R120_GetDisplay(ICommunication communication) : base(communication)
        {
            this.CommandString = commandString;
            this.ParameterString = new string[] { };
        }

        protected override string CommandString { get; }

        protected override string[] ParameterString { get; }
    }
}
