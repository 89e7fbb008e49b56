// The same saved-settings store is reached under these names too.
global using LocalSave = PlayerPrefsManager;
global using LocalSaveOther = PlayerPrefsManager;
global using PrefsEx = PlayerPrefsManager;
global using UserData = PlayerPrefsManager;
using UnityEngine;

// The game's saved settings and flags, kept in PlayerPrefs (a bool as 1 or 0).
public static class PlayerPrefsManager
{
    // The key of the difficulty last chosen on the map.
    public const string selectedDiff = "selectedDiff";

    public static bool HasKey(string key)
    {
        return PlayerPrefs.HasKey(key);
    }

    public static bool GetBool(string key, bool defaultValue = false)
    {
        return PlayerPrefs.GetInt(key, defaultValue ? 1 : 0) != 0;
    }

    public static void SetBool(string key, bool value)
    {
        PlayerPrefs.SetInt(key, value ? 1 : 0);
    }

    public static int GetInt(string key, int defaultValue = 0)
    {
        return PlayerPrefs.GetInt(key, defaultValue);
    }

    public static void SetInt(string key, int value)
    {
        PlayerPrefs.SetInt(key, value);
    }

    public static string GetString(string key, string defaultValue = "")
    {
        return PlayerPrefs.GetString(key, defaultValue);
    }

    public static void SetString(string key, string value)
    {
        PlayerPrefs.SetString(key, value);
    }

    public static void Save()
    {
        PlayerPrefs.Save();
    }
}
