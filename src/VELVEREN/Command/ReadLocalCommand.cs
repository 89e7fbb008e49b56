using AWCore;
using PureMVC.Interfaces;
using PureMVC.Patterns.Command;

namespace VELVEREN.Command
{
    // The config tables are read (STARTUP): the launched app's data core reads the local files and makes the data proxies.
    public class ReadLocalCommand : SimpleCommand
    {
        public override void Execute(INotification notification)
        {
            Core.DCore.ReadLocalFile();
        }
    }
}
