// The PlayerPrefs keys of the result screen's ad rules.
public static class MyConfig
{
    // The wins of the week, counted round 0 to 4.
    public const string WinAsweek = "WinAsweek";
    // 1 while an interstitial is owed on entering the reward.
    public const string Enter_Reward_Inter = "Enter_Reward_Inter";
    // 1 when the next load shows the extra ad.
    public const string LoadAllition = "LoadAllition";
    // 0 turns the banner off.
    public const string HasAd = "HasAd";
    // The pause panel's animation that closes it (home or replay).
    public const string HOMEPANEL = "Home";
}
