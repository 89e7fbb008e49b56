using System.Collections.Generic;
using System.Linq;
using quarolio;
using quarolio.data;

// The practice menu's weapons: every weapon of the table by id, the ones had with their state,
// the weapon before the next on sale and the one in use (PlayerInfo.WeaponInUseCS).
public class WeaponDataManager
{
    private static PlayerInfo Player
    {
        get { return DataManager.Manager<PlayerManager>().GetCurPlayer(); }
    }

    public Dictionary<int, WeaponDefine> dictOfWeapons
    {
        get { return Singleton<WeaponCenter>.Instance.weaponDic; }
    }

    public Dictionary<int, WeaponState> dictStateOfWeapons
    {
        get { return PlayerData.GetWeaponList().ToDictionary(id => id, id => WeaponState.Own); }
    }

    // One less than the weapon on sale next (the cheapest not had), so that the carousel of the
    // weapons had ends with it; the largest id had when every weapon is had.
    public int maxWeaponId
    {
        get
        {
            List<int> had = PlayerData.GetWeaponList();
            WeaponDefine next = dictOfWeapons.Values.Where(w => !had.Contains(w.id)).OrderBy(w => w.price).FirstOrDefault();
            return next != null ? next.id - 1 : had.DefaultIfEmpty(0).Max();
        }
    }

    public int GetCurWaponId()
    {
        return Player.WeaponInUseCS;
    }

    // A bought weapon is the player's.
    public void OnPut(int id)
    {
        Singleton<WeaponCenter>.Instance.UnlockWeapon(id);
    }
}
