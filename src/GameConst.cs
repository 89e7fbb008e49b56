// The game's fixed names and numbers.
public static class GameConst
{
    public const string AW_CONFIG_POST_FIX = ".cfg";

    // PlayerPrefs keys of the result screen: when the last real victory began (DateTime ticks),
    // the lucky star to add, and whether the prop guide panel was shown.
    public const string RealVictoryKeepTimeKey = "RealVictoryKeepTime";
    public const string AddLuckyStarKey = "AddLuckyStar";
    public const string ShowPropGuidePanel = "ShowPropGuidePanel";
    // The day of the year the gold box was last opened, and whether today's free box is still due.
    public const string LastOpenBoxTicks = "LastOpenBoxTicks";
    public const string IsNotGetFreeBox = "IsNotGetFreeBox";

    // The grade scales of the weapon properties (BackpackPanelMgr): grade i+1 covers
    // [MIN + INTERVAL*i, MIN + INTERVAL*(i+1)).
    public const float WEAPON_ATTRIBUTES_SPEED_MIN = 0.5f;
    public const float WEAPON_ATTRIBUTES_SPEED_INTERVAL = 0.1f;
    public const int WEAPON_ATTRIBUTES_BULLET_MIN = 50;
    public const int WEAPON_ATTRIBUTES_BULLET_INTERVAL = 10;
    public const int WEAPON_ATTRIBUTES_FOV_MIN = 10;
    public const int WEAPON_ATTRIBUTES_FOV_INTERVAL = 3;
    public const float WEAPON_ATTRIBUTES_RANGE_MIN = 10f;
    public const float WEAPON_ATTRIBUTES_RANGE_INTERVAL = 3f;
    public const int WEAPON_ATTRIBUTES_CAPACITY_MIN = 0;
    public const int WEAPON_ATTRIBUTES_CAPACITY_INTERVAL = 4;

    // A property's grade 1-10 on its scale; a value below MIN, or at or above MIN + 10*INTERVAL, gets 0.
    public static int GetAttributeGrade(float value, float min, float interval)
    {
        int result = 0;
        for (int i = 0; i < 10; i++)
        {
            if (min + interval * i <= value && value < min + interval * (i + 1))
            {
                result = i + 1;
            }
        }
        return result;
    }
}
