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
            // A new player's dungeon run starts at weapon level 1, with a zero in every counter slot
            // and no reward weapons rolled yet.
            if (curPlayer.PlayerDungon == null)
            {
                curPlayer.PlayerDungon = new PlayerDungon { WeaponLevel = 1 };
                curPlayer.PlayerSystemDatas["sDungonWeapon"] = "";
                curPlayer.PlayerSystemDatas["hDungonWeapon"] = "";
            }
            while (curPlayer.varLong.Count < (int)ProtoDefine.PlayerSystemInfo.PlayerInfoLong.Count)
            {
                curPlayer.varLong.Add(0);
            }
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
