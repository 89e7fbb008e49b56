using System.Collections.Generic;
using System.Linq;
using quarolio;
using quarolio.data;

// The practice menu's weapons: every weapon of the table by id, the ones had with their state,
// the largest id had and the one in use (PlayerInfo.WeaponInUseCS).
public class WeaponDataManager
{
    private static PlayerInfo Player
    {
        get { return DataManager.Manager<PlayerManager>().GetCurPlayer(); }
    }

    public Dictionary<int, WeaponDefine> dictOfWeapons
    {
        get { return DataManager.Manager<WeaponCenter>().weaponDic; }
    }

    public Dictionary<int, WeaponState> dictStateOfWeapons
    {
        get { return PlayerData.GetWeaponList().ToDictionary(id => id, id => WeaponState.Own); }
    }

    public int maxWeaponId
    {
        get { return PlayerData.GetWeaponList().DefaultIfEmpty(0).Max(); }
    }

    public int GetCurWaponId()
    {
        return Player.WeaponInUseCS;
    }

    // A bought weapon is the player's.
    public void OnPut(int id)
    {
        Player.Weapons[id] = WeaponState.Own;
        DataManager.Manager<PlayerManager>().Save();
    }
}
