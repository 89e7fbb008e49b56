// The application's scenes and its global settings.
public static class AppRoot
{
    public static class AppSceneName
    {
        public const string Fight = "Fight";
        public const string Stage = "Stage";
    }

    public static readonly GlobalConfigSetting GLOBA_CONFIG_SETTING_MANAGER = new GlobalConfigSetting();

    public class GlobalConfigSetting
    {
        // From this level on, a lost level offers its reward instead of entering the next one.
        public int lose_reward_level;
    }
}
