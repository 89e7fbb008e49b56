/*
 * Stores every value as invariant-culture text in PlayerPrefs and converts it back to the asked
 * type on read, so saved numbers parse the same under any device locale.
 */
using System;
using System.Globalization;
using UnityEngine;

// The reward box's saved values by key (kept in PlayerPrefs as text), and the fonts by name.
public partial class DataManager
{
    public const string KeyCollectionWeapon = "KeyCollectionWeapon";
    public const string KeyDatePickOceanTreasureBox = "KeyDatePickOceanTreasureBox";
    public const string TodayPlayTimes = "TodayPlayTimes";
    public const string CommonIsOceanTreasurePass = "CommonIsOceanTreasurePass";

    public static T GetData<T>(string key)
    {
        // A missing key yields the type's default; for example, GetDataInt of a key never saved
        // returns 0.
        return PlayerPrefs.HasKey(key) ? (T)Convert.ChangeType(PlayerPrefs.GetString(key), typeof(T), CultureInfo.InvariantCulture) : default(T);
    }

    public static int GetDataInt(string key)
    {
        return GetData<int>(key);
    }

    public static void SetData(string key, object value)
    {
        PlayerPrefs.SetString(key, Convert.ToString(value, CultureInfo.InvariantCulture));
    }

    public static Font GetFont(string name)
    {
        return Resources.Load<Font>("Fonts/" + name);
    }
}
