using System;
using System.Collections.Generic;
using System.Linq;
using quarolio;
using quarolio.data;

// The practice menu's view of the saved player: the weapons had (common or owned) and their
// states, the coins, buying, the weapons given and the guide.
public partial class PlayerData
{
    public static readonly WeaponDataManager weaponDataManager = new WeaponDataManager();
    public static readonly GuideData mGuideData = new GuideData();

    private static PlayerInfo Player
    {
        get { return DataManager.Manager<PlayerManager>().GetCurPlayer(); }
    }

    private static void Save()
    {
        DataManager.Manager<PlayerManager>().Save();
    }

    // The ids of the weapons had, in a new list each time.
    public static List<int> GetWeaponList()
    {
        WeaponCenter center = Singleton<WeaponCenter>.Instance;
        return center.weaponList.Where(center.GetWeaponUnlock).Select(w => w.id).ToList();
    }

    // Every weapon of the table that has no state yet takes this one.
    public static void UpdateWeaponState(WeaponState state)
    {
        foreach (WeaponDefine weapon in DBManager.Instance.Tables.Weapon)
        {
            if (!Player.Weapons.ContainsKey(weapon.id))
                Player.Weapons[weapon.id] = state;
        }
        Save();
    }

    // The player's coins.
    public static int Eg()
    {
        return Player.Coins;
    }

    // A weapon had can be equipped, one of the table not had bought (the menu shows Enter for the
    // weapon in use); an id without a weapon leads into the fight.
    public static PlayerBtnState GetButtonState(int id)
    {
        WeaponDefine weapon = DBManager.Instance.Tables.GetWeaponByid(id);
        if (weapon == null)
            return PlayerBtnState.Enter;
        return Singleton<WeaponCenter>.Instance.GetWeaponUnlock(weapon) ? PlayerBtnState.Equip : PlayerBtnState.Purchase;
    }

    // Pays the price from the coins, then calls onSuccess; too few coins pay nothing and say so.
    public static void BuyGoodsCallback<T>(T goods, Action<T> onSuccess) where T : WeaponDefine
    {
        if (!DataMgr.Purse.Pay(Global.CurrencyType.Coin, goods.price))
        {
            Common.ShowTips("Not enough coins", null);
            return;
        }
        onSuccess(goods);
    }

    // A weapon given to the player in the career.
    public static void CareerGiveId(int id)
    {
        Singleton<WeaponCenter>.Instance.UnlockWeapon(id);
    }
}
