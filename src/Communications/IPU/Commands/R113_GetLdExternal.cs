namespace SettingTool.Communications.IPU.Commands
{
    /// <summary>
    /// Sends R113; the reply holds the LD external setting.
    /// </summary>
    public class R113_GetLdExternal : Xxxx_Command
    {
        /// <summary>
        /// R113
        /// </summary>
        private static readonly string commandString = "R113";

        public R113_GetLdExternal(ICommunication communication) : base(communication)
        {
            this.CommandString = commandString;
            this.ParameterString = new string[] { };
        }

        protected override string CommandString { get; }

        protected override string[] ParameterString { get; }
    }
}
