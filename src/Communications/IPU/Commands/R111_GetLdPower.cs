namespace SettingTool.Communications.IPU.Commands
{
    /// <summary>
    /// Sends R111; the reply holds the LD power.
    /// </summary>
    public class R111_GetLdPower : Xxxx_Command
    {
        /// <summary>
        /// R111
        /// </summary>
        private static readonly string commandString = "R111";

        public R111_GetLdPower(ICommunication communication) : base(communication)
        {
            this.CommandString = commandString;
            this.ParameterString = new string[] { };
        }

        protected override string CommandString { get; }

        protected override string[] ParameterString { get; }
    }
}
