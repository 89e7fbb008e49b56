// The application's entry: its modules; the launcher holds what the game was launched with.
public class AppEntry
{
    public static AppEntry Instance = new AppEntry();

    public LauncherModule LauncherModule = new LauncherModule();
}

public class LauncherModule
{
    public LaunchData data = new LaunchData();

    // The stage the game was launched into.
    public class LaunchData
    {
        public StageWrapperData stage;
    }
}
