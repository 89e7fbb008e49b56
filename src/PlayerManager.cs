using UnityEngine;
using quarolio.data;

// Holds the current player, loaded from and saved to PlayerPrefs in PlayerData's string form.
public class PlayerManager
{
    private const string SaveKey = "PlayerData";

    private PlayerInfo curPlayer;

    public PlayerInfo GetCurPlayer()
    {
        if (curPlayer == null)
        {
            curPlayer = PlayerData.ParseFrom(PlayerPrefs.GetString(SaveKey, "")).Info;
        }
        return curPlayer;
    }

    public void Save()
    {
        PlayerData data = new PlayerData();
        data.Info = GetCurPlayer();
        PlayerPrefs.SetString(SaveKey, data.ToString());
        PlayerPrefs.Save();
    }
}
