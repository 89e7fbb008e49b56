// The game's fixed names and numbers.
public static class GameConst
{
    public const string AW_CONFIG_POST_FIX = ".cfg";

    // PlayerPrefs keys of the result screen: when the last real victory began (DateTime ticks),
    // the lucky star to add, and whether the prop guide panel was shown.
    public const string RealVictoryKeepTimeKey = "RealVictoryKeepTime";
    public const string AddLuckyStarKey = "AddLuckyStar";
    public const string ShowPropGuidePanel = "ShowPropGuidePanel";
}
