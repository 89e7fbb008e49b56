using AWCore;
using VELVEREN.Command;

// Makes the game's facade at the boot: the framework start (Core), the facade's commands, then the startup and the config reading.
public static partial class FooterDisplay
{
    public static UnityFacade CreateFacade()
    {
        StartCore();
        UnityFacade facade = (UnityFacade)UnityFacade.Instance;
        facade.Initialize();
        facade.SendNotification(NotificationName.StartUp);
        facade.SendNotification(NotificationName.ReadCfg);
        return facade;
    }

    // Core.defaultRun, in CoreStart.cs.
    static partial void StartCore();
}
