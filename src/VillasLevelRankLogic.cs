using System.Collections.Generic;
using System.Linq;
using quarolio;

// The rank mode of the villas levels: its weapons by id, which of them the player has, the
// chapter and good being played, and the mode's money.
public class VillasLevelRankLogic
{
    public int CurChapterID;
    public int CurGoodID;

    public Dictionary<int, RankWeaponInfoItem> WeaponTable
    {
        get { return DBManager.Instance.Tables.Weapon.ToDictionary(w => w.id, w => global::Global.Instance.GameTables.RankWeaponInfoTable.Get(w.id)); }
    }

    public bool CheckRankWeaponUnlocked(int weaponId)
    {
        WeaponDefine weapon = DBManager.Instance.Tables.GetWeaponByid(weaponId);
        return weapon != null && WeaponManager.IsHad(weapon);
    }

    // Adds change (when given) to the money, the player's dollars, and returns the dollars held.
    public int GetOneMoney(int change = 0)
    {
        if (change != 0)
        {
            MoneySys.Instance.AddContribution(change);
        }
        return MoneySys.Instance.ContributionNum;
    }
}
