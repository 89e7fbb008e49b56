/*
 * A PureMVC facade singleton that maps the ReadCfg, StartUp and STARTUP notifications to their
 * commands; Initialize must run before those notifications are sent.
 */
using VELVEREN.Command;
using VELVEREN.Util;
using PureMVC.Interfaces;
using PureMVC.Patterns.Facade;

namespace AWCore
{
    public class UnityFacade : PureMVC.Patterns.Facade.Facade
    {
        public static IFacade Instance => GetInstance<UnityFacade>();

        private UnityFacade() { }

        public void Initialize()
        {
            RegisterCommand(NotificationName.ReadCfg, () => new ReadCfgCommand());
            RegisterCommand(NotificationName.StartUp, () => new StartupCommand());
            RegisterCommand(EventsEnum.STARTUP, () => new ReadLocalCommand());
        }
    }
}
