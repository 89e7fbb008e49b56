// Stand-in for PureMVC's SimpleCommand and MacroCommand (PureMVC not available).
using System;
using System.Collections.Generic;
using PureMVC.Interfaces;

namespace PureMVC.Patterns.Command
{
    public class SimpleCommand : ICommand
    {
        public virtual void Execute(INotification notification)
        {
        }
    }

    public class MacroCommand : ICommand
    {
        public MacroCommand()
        {
            InitializeMacroCommand();
        }

        protected IList<Func<ICommand>> SubCommands { get; } = new List<Func<ICommand>>();

        protected virtual void InitializeMacroCommand()
        {
        }

        public virtual void Execute(INotification notification)
        {
            // Each sub-command is made new and run in the order it was added.
            foreach (Func<ICommand> factory in SubCommands)
            {
                factory().Execute(notification);
            }
        }
    }
}
