using System.Collections.Generic;
using System.Linq;
using quarolio;
using quarolio.data;

// The weapons as the backpack sees them: every weapon of the table (in shop order, by id, and by
// the level that unlocks it for the ad rewards), which ones the player has, and the one in use of
// each type (PlayerInfo.WeaponsInUse, else the type's first weapon the player has, else its first).
public class WeaponCenter
{
    // A weapon's place in the unlock list that WebUnlockMgr records, by weapon id.
    public static Dictionary<int, int> WeaponC2WUnlockIndex = new Dictionary<int, int>();

    // The weapon given after this many watched ads: the first one unlocked at that level.
    public static Dictionary<int, int> adRewardWeapon = new Dictionary<int, int>();

    public List<WeaponDefine> weaponList;
    public Dictionary<int, WeaponDefine> weaponDic = new Dictionary<int, WeaponDefine>();
    public Dictionary<int, List<WeaponDefine>> adWeaponsRange = new Dictionary<int, List<WeaponDefine>>();

    public WeaponCenter()
    {
        weaponList = DBManager.Instance.Tables.Weapon.OrderBy(w => w.orderNum).ToList();
        for (int i = 1; i < 10; i++)
        {
            adWeaponsRange[i] = new List<WeaponDefine>();
        }
        for (int i = 0; i < weaponList.Count; i++)
        {
            WeaponDefine weapon = weaponList[i];
            weaponDic[weapon.id] = weapon;
            WeaponC2WUnlockIndex[weapon.id] = i;
            int range = UnityEngine.Mathf.Clamp(weapon.unlockLevel, 1, 9);
            adWeaponsRange[range].Add(weapon);
            if (!adRewardWeapon.ContainsKey(range))
            {
                adRewardWeapon[range] = weapon.id;
            }
        }
    }

    private static PlayerInfo Player
    {
        get { return DataManager.Manager<PlayerManager>().GetCurPlayer(); }
    }

    // Every weapon can be shown in the backpack; the ones not had yet are offered for sale.
    public List<WeaponDefine> backpackWeaponList
    {
        get { return weaponList; }
    }

    public Dictionary<global::Global.WeaponType, WeaponDefine> defaultWeapon
    {
        get
        {
            Dictionary<global::Global.WeaponType, WeaponDefine> inUse = new Dictionary<global::Global.WeaponType, WeaponDefine>();
            foreach (WeaponDefine weapon in weaponList.OrderBy(w => GetWeaponUnlock(w) ? 0 : 1))
            {
                int id;
                if (Player.WeaponsInUse.TryGetValue(weapon.weaponType, out id) ? id == weapon.id : !inUse.ContainsKey(weapon.type))
                {
                    inUse[weapon.type] = weapon;
                }
            }
            return inUse;
        }
    }

    // Had: bought or given (PlayerInfo.Weapons), or common to every player.
    public bool GetWeaponUnlock(WeaponDefine weapon)
    {
        return WeaponManager.IsHad(weapon);
    }

    public void UnlockWeapon(int weaponId)
    {
        Player.Weapons[weaponId] = WeaponState.Own;
        DataManager.Manager<PlayerManager>().Save();
    }

    // Puts the weapon in use for its type, and saves.
    public void SetDefaultWeapon(WeaponDefine weapon)
    {
        Player.WeaponsInUse[weapon.weaponType] = weapon.id;
        Singleton<WeaponManager>.Instance.curWeapon = weapon;
        DataManager.Manager<PlayerManager>().Save();
    }
}
