namespace VELVEREN.Command
{
    // The names of the notifications sent through the game's facade.
    public static class NotificationName
    {
        public const string StartUp = "StartUp";
        public const string ReadCfg = "ReadCfg";
        public const string ReadFinish = "ReadFinish";
        public const string DeviceStateChanged = "DeviceStateChanged";
        public const string PauseMenuOpened = "PauseMenuOpened";
        public const string LoadingProgress = "LoadingProgress";
    }
}
