using System;
using System.Collections.Generic;
using System.Linq;
using quarolio;
using UnityEngine;

// A weapon as the shop shows it: its row and whether the player has it; and the shop's weapons.
public class WeaponModel
{
    public enum WeaponState
    {
        NotBuy,
        Bought,
        InUse
    }

    public WeaponDefine model;

    public WeaponState state;

    // The shop's weapons as a whole.
    public static readonly WeaponModel I = new WeaponModel();

    // A weapon's place among the weapons of its type, in shop order.
    public int GetWeaponIndexInCategory(int weaponId)
    {
        WeaponDefine weapon = DBManager.Instance.Tables.GetWeaponByid(weaponId);
        return DBManager.Instance.Tables.Weapon.Where(w => w.weaponType == weapon.weaponType).OrderBy(w => w.orderNum).ToList().IndexOf(weapon);
    }

    // The weapon of an id as the shop shows it.
    public WeaponModel FetchWeaponFromHeap(int weaponId)
    {
        WeaponDefine weapon = DBManager.Instance.Tables.GetWeaponByid(weaponId);
        return new WeaponModel { model = weapon, state = WeaponManager.IsHad(weapon) ? WeaponState.Bought : WeaponState.NotBuy };
    }

    public bool HasWeapon()
    {
        return state != WeaponState.NotBuy;
    }
}

// What the client keeps between views: the weapon won last.
public static class GameCache
{
    public class Store
    {
        public WeaponModel myWeapon;
    }

    public static readonly Store store = new Store();
}

public class DataReportUtil : Singleton<DataReportUtil>
{
    // Reports the weapon a rewarded video gave.
    public void AdWeaponVideoAward(int weaponId)
    {
        Debug.Log("report ad_weapon_video_award " + weaponId);
    }
}

public static class ReqModel
{
    // Equips the weapon kept in the cache (the one won last), then answers with it.
    public static void ReqEquip(Action<WeaponModel> done)
    {
        WeaponModel weapon = GameCache.store.myWeapon;
        WeaponManager.Instance.EquipBestWeapon(new List<WeaponDefine> { weapon.model });
        weapon.state = WeaponModel.WeaponState.InUse;
        done(weapon);
    }
}

// Tells the boards (views) of a kind to show the data anew.
public static class BoardRefreshUtils
{
    public enum Option
    {
        player
    }

    public static void Refresh(Option option, Action<Option> done)
    {
        EventCenter.DispatchEvent("BoardRefresh_" + option);
        done(option);
    }
}
