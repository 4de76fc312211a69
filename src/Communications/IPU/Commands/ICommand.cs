/*
 * Device command contract: after Execute, CommandState, CommandErrorInfo and Response hold the
 * outcome, and the executed event also carries it.
 */
using System;

namespace SettingTool.Communications.IPU.Commands
{
    public interface ICommand
    {
        event EventHandler<ExecutedEventArgs> ExecutedEventHandler;

        CommandState CommandState { get; }

        CommandErrorInfo CommandErrorInfo { get; }
        
        string[] Response { get; }

        void Execute();
    }
}
