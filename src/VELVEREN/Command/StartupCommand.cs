/*
 * A PureMVC macro command that runs PrepareModelCommand and then DeviceFSMCommand, in the order
 * they are added.
 */
using VELVEREN.Entity;
using PureMVC.Interfaces;
using PureMVC.Patterns.Command;

namespace VELVEREN.Command
{
    public class StartupCommand : MacroCommand
    {
        override protected void InitializeMacroCommand()
        {
            SubCommands.Add(() => new PrepareModelCommand());
            SubCommands.Add(() => new DeviceFSMCommand());
        }
    }
}
