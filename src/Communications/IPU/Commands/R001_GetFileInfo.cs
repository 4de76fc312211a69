namespace SettingTool.Communications.IPU.Commands
{
    /// <summary>
    /// Sends R001; the reply holds the number of files and then the six file names.
    /// </summary>
    public class R001_GetFileInfo : Xxxx_Command
    {
        /// <summary>
        /// R001
        /// </summary>
        private static readonly string commandString = "R001";

        public R001_GetFileInfo(ICommunication communication) : base(communication)
        {
            this.CommandString = commandString;
            this.ParameterString = new string[] { };
        }

        protected override string CommandString { get; }

        protected override string[] ParameterString { get; }
    }
}
