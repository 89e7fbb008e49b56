using UnityEngine;
using quarolio.data;

// Counts kept for the session: the blasted barrels by colour, and saved values: the player's
// coins, the ads watched toward the random weapon and whether the shotgun's ad reward was given.
public static class LocalSaveModule
{
    public static int blueCount;
    public static int greenCount;
    public static int redCount;

    private static PlayerInfo Player
    {
        get { return DataManager.Manager<PlayerManager>().GetCurPlayer(); }
    }

    public static int CurrentGlod
    {
        get { return Player.Coins; }
        set
        {
            Player.Coins = value;
            DataManager.Manager<PlayerManager>().Save();
        }
    }

    public static int HasLookAdCount
    {
        get { return Player.WatchedAdCount; }
        set
        {
            Player.WatchedAdCount = value;
            DataManager.Manager<PlayerManager>().Save();
        }
    }

    public static bool isShotGunAdReward
    {
        get { return PlayerPrefs.GetInt("isShotGunAdReward", 0) == 1; }
        set
        {
            PlayerPrefs.SetInt("isShotGunAdReward", value ? 1 : 0);
            PlayerPrefs.Save();
        }
    }

    // The weapon's level as its grade sprite shows it: its grade.
    public static int GetWeaponLevel(int weaponId)
    {
        return Singleton<WeaponCenter>.Instance.weaponDic[weaponId].grade;
    }
}
