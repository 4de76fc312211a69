using SettingTool.Communications.IPU.Commands;
using System.Collections.Generic;
using System.Linq;

namespace SettingTool.Communications.IPU
{
    /// <summary>
    /// Queues commands for one link and runs them in order. It also reads and sets the command
    /// mode with R002 and W002.
    /// </summary>
    public class IpuCommands
    {
        public enum CommandMode
        {
            Unknown,
            Normal,
            Extended,
        }

        /// <summary>
        /// The value R002 answers and W002 takes for each mode.
        /// </summary>
        private static readonly Dictionary<CommandMode, string> CommandModeValues = new Dictionary<CommandMode, string>
        {
            { CommandMode.Normal, "0" },
            { CommandMode.Extended, "1" },
        };

        private readonly List<ICommand> commands = new List<ICommand>();

        /// <summary>
        /// A failed R002 or a value not in the table gives Unknown.
        /// </summary>
        public CommandMode GetCommandMode(ICommunication communication, out CommandErrorInfo commandErrorInfo)
        {
            ICommand command = new R002_GetCommandMode(communication);
            command.Execute();
            commandErrorInfo = command.CommandErrorInfo;
            if (command.CommandState != CommandState.Succeeded)
            {
                return CommandMode.Unknown;
            }

            return CommandModeValues.FirstOrDefault((x) => x.Value == command.Response[1]).Key;
        }

        public bool SetCommandMode(ICommunication communication, CommandMode commandMode, out CommandErrorInfo commandErrorInfo)
        {
            ICommand command = new W002_SetCommandMode(communication, CommandModeValues[commandMode]);
            command.Execute();
            commandErrorInfo = command.CommandErrorInfo;
            return (command.CommandState == CommandState.Succeeded);
        }

        public void ClearCommands()
        {
            commands.Clear();
        }

        /// <summary>
        /// A null command is kept in the queue and passed over when the queue runs.
        /// </summary>
        public void AddCommand(ICommand command)
        {
            commands.Add(command);
        }

        public void ExecuteCommands()
        {
            foreach (ICommand command in commands.Where((x) => x != null))
            {
                command.Execute();
            }
        }

        public bool ExistsError()
        {
            return commands.Any((x) => (x != null) && (x.CommandState == CommandState.Failed));
        }
    }
}
