using System.Collections.Generic;
using System.Linq;
using ProtoDefine;
using quarolio;
using quarolio.data;

public enum BlackShopLevel
{
    BSL_LOW,
    BSL_MIDDLE,
    BSL_HIGH
}

// A weapon of the dungeon (black) shop: its category (1 sniper, else shotgun), the highest grade it
// comes at, how many the player may hold, its floor weight per dungeon kind type, and fragments.
public class BlackShopItemDefine
{
    public int ID;
    public int Category;
    public int WeaponMaxForm;
    public int WeaponMaxNum;
    public int[] BottomValue;
    public int IsSpecial;
    public int FragmentCount;
}

// The dungeon shop: its weapon orders and special items, and the boss shop's stock and hp refills.
public class BlackShopManager
{
    public static Dictionary<int, BlackShopItemDefine> BlackShopWeaponDic = new Dictionary<int, BlackShopItemDefine>();

    public List<int> GunOrderList = new List<int>();
    public List<int> ProvideSpecialItemd = new List<int>();
    public List<int> WeaponOrderList = new List<int>();
    public List<int> StoreSpecialItem = new List<int>();
    public List<int> SeniorWeapon = new List<int>();
    public int stone;
    public List<int> dungonGetHp = new List<int>();
    public List<shopItem> dungonBossStore = new List<shopItem>();
    public List<int> dungonBossStoreOriginID = new List<int>();
    public List<shopItem> dungonSniperBossStore = new List<shopItem>();

    // The shop sells the weapons that have dungeon draw weights.
    public static void InitShopWeapon()
    {
        BlackShopWeaponDic.Clear();
        foreach (WeaponDefine weapon in DBManager.Instance.Tables.Weapon.Where(w => w.DungonProb != null))
        {
            BlackShopWeaponDic[weapon.id] = new BlackShopItemDefine
            {
                ID = weapon.id,
                Category = weapon.weaponType,
                WeaponMaxForm = weapon.grade,
                WeaponMaxNum = 1,
                BottomValue = weapon.DungonProb.ToArray(),
                FragmentCount = weapon.ExFragment
            };
        }
    }

    public bool HasAllWeapon()
    {
        InitShopWeapon();
        PlayerInfo player = DataManager.Manager<PlayerManager>().GetCurPlayer();
        return BlackShopWeaponDic.Keys.All(id => player.Weapons.ContainsKey(id) && player.Weapons[id] == WeaponState.Own);
    }

    // Keeps the shop's gun order with the player's data.
    public void RecordPlayerDungon()
    {
        PlayerInfo player = DataManager.Manager<PlayerManager>().GetCurPlayer();
        player.PlayerSystemDatas["GunOrderList"] = string.Join(",", GunOrderList);
        DataManager.Manager<PlayerManager>().Save();
    }
}
