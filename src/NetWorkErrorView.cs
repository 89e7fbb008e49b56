using UnityEngine;

// The login check of the boot and what follows when it fails.
public class NetWorkErrorView
{
    // Right when the saved login holds an account id.
    public static bool CheckLoginIsRight()
    {
        return DataManager.APPDATA != null && !string.IsNullOrEmpty(DataManager.APPDATA.PlayFabId);
    }

    // The saved login is broken: a new login is made and saved, and the player is asked to start again.
    public static void OperatePlayfab()
    {
        Debug.LogError("The saved login is not valid: a new login is made; start the game again.");
        MySaveData.AppData.NewLogin();
    }
}
