using UnityEngine;

// The player's game settings the physics games read: whether impacts shake (vibrate) the phone.
public class AwGameSetting
{
    public static readonly AwGameSetting Instance = new AwGameSetting();

    public bool IsOpenShark
    {
        get { return PlayerPrefs.GetInt("IsOpenShark", 1) == 1; }
    }
}
