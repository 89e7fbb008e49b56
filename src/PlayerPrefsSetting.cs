using UnityEngine;

// The player's settings kept in PlayerPrefs.
public static class PlayerPrefsSetting
{
    // Screen shake is on unless the player turned it off.
    public static bool getCanShakeScreen()
    {
        return PlayerPrefs.GetInt("CanShakeScreen", 1) == 1;
    }
}
