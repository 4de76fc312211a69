namespace SettingTool.Communications.IPU.Commands
{
    /// <summary>
    /// Sends R121; the reply holds the zoom mode, ratio and value.
    /// </summary>
    public class R121_GetZoom : Xxxx_Command
    {
        /// <summary>
        /// R121
        /// </summary>
        private static readonly string commandString = "R121";

        public R121_GetZoom(ICommunication communication) : base(communication)
        {
            this.CommandString = commandString;
            this.ParameterString = new string[] { };
        }

        protected override string CommandString { get; }

        protected override string[] ParameterString { get; }
    }
}
