/*
 * Runs one request-reply exchange for a device command. Subclasses supply the code and parameters,
 * and Execute joins them with commas, sends the line and reads one reply line. It then sets
 * CommandState, CommandErrorInfo and Response from that reply. A parsed reply and a caught
 * IOException both end with ExecutedEventHandler being raised.
 */
using SettingTool.Log;
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.RegularExpressions;

namespace SettingTool.Communications.IPU.Commands
{
    public abstract class Xxxx_Command : ICommand
    {
        private static readonly string ErrorResponse = "ER";
        /// <summary>
        /// Maps the field after ER to a specific error. Codes neither listed here nor matched as
        /// bulk errors become Unknown.
        /// </summary>
        private static readonly Dictionary<string, CommandErrorInfo> ErrorResponseParameters = new Dictionary<string, CommandErrorInfo>
        {
            { "2", CommandErrorInfo.ParameterError },
            { "3", CommandErrorInfo.FormatError },
            { "4", CommandErrorInfo.ExecutionError },
            { "5", CommandErrorInfo.StateError },
            { "8", CommandErrorInfo.NoMeasurementDataError },
        };

        private readonly ICommunication communication;

        /// <summary>
        /// Subclass constructors assign CommandString and ParameterString only after this runs, so
        /// this constructor must not read them.
        /// </summary>
        public Xxxx_Command(ICommunication communication)
        {
            this.CommandState = CommandState.Unexecuted;
            this.communication = communication;
        }

        public event EventHandler<ExecutedEventArgs> ExecutedEventHandler;

        public CommandState CommandState { get; private set; }

        public CommandErrorInfo CommandErrorInfo { get; private set; }

        public string[] Response { get; private set; }

        protected abstract string CommandString { get; }

        protected abstract string[] ParameterString { get; }

        public void Execute()
        {
            // A closed transport throws before any state changes, so CommandState stays Unexecuted
            // and no event is raised.
            if (!communication.IsOpened)
            {
                throw new InvalidOperationException();
            }
            try
            {
                // With no parameters only the code is sent. Otherwise W128 with "10" and "20"
                // becomes W128,10,20.
                var request = (ParameterString.Length > 0) ? CommandString + "," + string.Join(",", ParameterString) : CommandString;
                communication.SendLineString(request);
                DebugLogger.WriteLine("< " + request);
                var receivedString = communication.ReceiveLineString();
                DebugLogger.WriteLine("> " + receivedString);
                Response = receivedString.Split(',');
                // Success means the first comma field echoes the command code, so a reply W128
                // succeeds while ER,2 fails.
                CommandState = (Response[0] == CommandString) ? CommandState.Succeeded : CommandState.Failed;
                if (CommandState == CommandState.Succeeded)
                {
                    CommandErrorInfo = CommandErrorInfo.NoError;
                }
                else if (CommandState == CommandState.Failed && Response[0] == ErrorResponse)
                {
                    // The pattern is unanchored, so any field containing a 2 followed by two
                    // digits, such as 201, counts as a bulk setting error before the table lookup.
                    if (Regex.IsMatch(Response[1], "2[0-9][0-9]"))
                    {
                        CommandErrorInfo = CommandErrorInfo.BulkSettingError;
                    }
                    else
                    {
                        CommandErrorInfo = (ErrorResponseParameters.ContainsKey(Response[1])) ? ErrorResponseParameters[Response[1]] : CommandErrorInfo.Unknown;
                    }
                }
                else
                {
                    CommandErrorInfo = CommandErrorInfo.Unknown;
                }
            }
            catch (IOException)
            {
                // An IOException leaves no reply, so Response is cleared and the outcome becomes
                // Failed with Unknown.
                Response = null;
                CommandState = CommandState.Failed;
                CommandErrorInfo = CommandErrorInfo.Unknown;
            }
            OnCommandExecutedEvent();
        }

        private void OnCommandExecutedEvent()
        {
            // Handlers get the same state, error and Response, which may be null, in the event
            // args.
            if (ExecutedEventHandler != null)
            {
                ExecutedEventHandler(this, new ExecutedEventArgs(CommandState, CommandErrorInfo, Response));
            }
        }
    }
}
