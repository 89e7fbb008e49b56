using UnityEngine;

// The scene keys the player has found (1 when found), kept in the saved prefs.
public static class flag_key
{
    public static int getStateValue(int key)
    {
        return PlayerPrefs.GetInt("flag_key_" + key, 0);
    }
}
