namespace SettingTool.Communications.IPU.Commands
{
    /// <summary>
    /// Sends R122; the reply holds the output mode and connection.
    /// </summary>
    public class R122_GetOutput : Xxxx_Command
    {
        /// <summary>
        /// R122
        /// </summary>
        private static readonly string commandString = "R122";

        public R122_GetOutput(ICommunication communication) : base(communication)
        {
            this.CommandString = commandString;
            this.ParameterString = new string[] { };
        }

        protected override string CommandString { get; }

        protected override string[] ParameterString { get; }
    }
}
