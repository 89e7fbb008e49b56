using CodeStage.AntiCheat.ObscuredTypes;

// The game's languages by number, and the player's saved choice read back from the protected prefs.
public static class Language
{
    public const int English = 0;
    public const int Chinese = 1;
    public const int Portuguese = 2;
    public const int Arabic = 3;

    public static int GetIntValue(string key)
    {
        return ObscuredPrefs.GetInt(key);
    }
}
