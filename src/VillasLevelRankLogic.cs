using System.Collections.Generic;
using System.Linq;
using quarolio;
using quarolio.data;

// The rank mode of the villas levels: its weapons by id, which of them the player has, the
// chapter and good being played, and the mode's money (the player's dollars).
public class VillasLevelRankLogic
{
    public int CurChapterID;
    public int CurGoodID;

    private static PlayerInfo Player
    {
        get { return DataManager.Manager<PlayerManager>().GetCurPlayer(); }
    }

    public Dictionary<int, RankWeaponInfoItem> WeaponTable
    {
        get { return DBManager.Instance.Tables.Weapon.ToDictionary(w => w.id, w => global::Global.Instance.GameTables.RankWeaponInfoTable.Get(w.id)); }
    }

    public bool CheckRankWeaponUnlocked(int weaponId)
    {
        WeaponDefine weapon = DBManager.Instance.Tables.GetWeaponByid(weaponId);
        return weapon != null && (weapon.isCommon == 1 || WeaponManager.IsOwned(weapon));
    }

    // Adds change (when given) to the money, saving it, and returns the money now held.
    public int GetOneMoney(int change = 0)
    {
        if (change != 0)
        {
            Player.Dollars += change;
            DataManager.Manager<PlayerManager>().Save();
        }
        return Player.Dollars;
    }
}
