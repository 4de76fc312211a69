using System;

namespace SettingTool.Communications.IPU.Commands
{
    /// <summary>
    /// The outcome of one Execute, as the command holds it once the reply is handled.
    /// </summary>
    public class ExecutedEventArgs : EventArgs
    {
        public ExecutedEventArgs(CommandState commandState, CommandErrorInfo commandErrorInfo, string[] response)
        {
            this.CommandState = commandState;
            this.CommandErrorInfo = commandErrorInfo;
            this.Response = response;
        }

        public CommandState CommandState { get; }

        public CommandErrorInfo CommandErrorInfo { get; }

        /// <summary>
        /// Reply fields split on commas; null after an I/O failure.
        /// </summary>
        public string[] Response { get; }
    }
}
