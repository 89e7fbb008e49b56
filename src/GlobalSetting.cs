// The game's fixed settings: the PlayerPrefs keys marking attribution reports already sent.
public static class GlobalSetting
{
    public const string FIREBASE_GOOGLE_CONVERSION_KEY = "FIREBASE_GOOGLE_CONVERSION";
    public const string FACEBOOK_DEEPLINKING_KEY = "FACEBOOK_DEEPLINKING";
}
