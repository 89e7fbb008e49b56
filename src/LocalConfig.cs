using UnityEngine;

// Small local settings kept on the device: the dungeon fragment count, the level id that picks the
// shop order, and the dungeon weapon.
public static class LocalConfig
{
    public static int fragment;
    public static int leveId;
    public static int weaponId;

    public static void GetConfig()
    {
        fragment = PlayerPrefs.GetInt("LocalConfig.fragment", 0);
        leveId = PlayerPrefs.GetInt("LocalConfig.leveId", 0);
        weaponId = PlayerPrefs.GetInt("LocalConfig.weaponId", 0);
    }

    public static void RecordConfig()
    {
        PlayerPrefs.SetInt("LocalConfig.fragment", fragment);
        PlayerPrefs.SetInt("LocalConfig.leveId", leveId);
        PlayerPrefs.SetInt("LocalConfig.weaponId", weaponId);
        PlayerPrefs.Save();
    }
}
