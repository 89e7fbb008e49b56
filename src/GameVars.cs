using System;
using UnityEngine;

// The practice menu's game values: the shared introduction switches, the daily gold (today's
// gold, out of KDailyGoldNum views a day) and the level that analytics report.
public static class GameVars
{
    public const int KDailyGoldNum = 10;

    public static quarolio.SharedConfigManager.Introduce introduce
    {
        get { return quarolio.SharedConfigManager.introduce; }
    }

    public static int KDailyGoldCount
    {
        get { return PlayerPrefs.GetInt("dailyGold" + DateTime.Now.ToString("yyMMdd"), 0); }
        set { PlayerPrefs.SetInt("dailyGold" + DateTime.Now.ToString("yyMMdd"), value); }
    }

    public static int AnalyticsLevel
    {
        get { return AW.Game.GameData.Instance.unlockLevel; }
    }
}
