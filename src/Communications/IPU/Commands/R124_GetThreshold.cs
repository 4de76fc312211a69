namespace SettingTool.Communications.IPU.Commands
{
    /// <summary>
    /// Sends R124; the reply holds the threshold.
    /// </summary>
    public class R124_GetThreshold : Xxxx_Command
    {
        /// <summary>
        /// R124
        /// </summary>
        private static readonly string commandString = "R124";

        public R124_GetThreshold(ICommunication communication) : base(communication)
        {
            this.CommandString = commandString;
            this.ParameterString = new string[] { };
        }

        protected override string CommandString { get; }

        protected override string[] ParameterString { get; }
    }
}
