namespace SettingTool.Communications.IPU.Commands
{
    /// <summary>
    /// Sends R000 with a file number 1 to 6, for example "R000,2", which loads that parameter file into the working set.
    /// </summary>
    public class R000_LoadFile : Xxxx_Command
    {
        /// <summary>
        /// R000
        /// </summary>
        private static readonly string commandString = "R000";

        public R000_LoadFile(ICommunication communication, string fileNumber) : base(communication)
        {
            this.CommandString = commandString;
            this.ParameterString = new string[] { fileNumber };
        }

        protected override string CommandString { get; }

        protected override string[] ParameterString { get; }
    }
}
