// The weapon types a stage's weapon tabs name: the weapon classes (Global.WeaponClass).
global using CONSTRAINT_TYPE = Global.WeaponClass;
using System.Collections.Generic;
using System.Linq;
using quarolio;
using quarolio.data;
using UnityEngine;

// The challenge constraints that call for a spraying gun.
public static class ConstraintType
{
    public const Global.Enum_ConstraintType neo_bullet = Global.Enum_ConstraintType.Count;
    public const Global.Enum_ConstraintType neo_baozi = Global.Enum_ConstraintType.TimeFruit;
}

// A weapon row with the attributes its gun shows.
public class WeaponData : WeaponDefine
{
    public int[] attributes;

    // The config of a weapon id (its table row), null for an unknown id.
    public static WeaponDataConfig getDataById(int id)
    {
        WeaponDefine row = DBManager.Instance.Tables.GetWeaponByid(id);
        return row == null ? null : new WeaponDataConfig { define = row };
    }
}

// A weapon's config: its table row.
public class WeaponDataConfig
{
    public WeaponDefine define;
}

public static class WeaponDefineEx
{
    private static readonly List<List<RewardData>> trialRewards = new List<List<RewardData>>();

    extension(WeaponDefine weapon)
    {
        // The weapon's level: the level that unlocks it.
        public int level => weapon.unlockLevel;

        public string GetName() => weapon.name;

        public int GetConfID() => weapon.id;

        // The trial weapons' reward pools, by weapon id less 50.
        public static List<List<RewardData>> allList => trialRewards;
    }
}

// The player's weapons as a whole: the ones owned (PlayerInfo.Weapons), the best of a type, and the one in use
// per weapon type (PlayerInfo.WeaponsInUse, weapon type to weapon id).
public class WeaponManager : Singleton<WeaponManager>
{
    public class FoundWeapon
    {
        public WeaponDefine data;
    }

    // The enter view's weapon stand: the weapon model shown, its title and its gun's attributes.
    public class WeaponStand
    {
        public class GunAnim
        {
            public WeaponData gun;

            public void SetGunAttribute(WeaponData data)
            {
                gun = data;
            }
        }

        public GunAnim animCom = new GunAnim();
        public GameObject model;
        public string title;

        public void CheckWeaponEssenceAvailible(string src, int level, string name)
        {
            model = Resources.Load<GameObject>(src);
            title = name + " Lv." + level;
        }
    }

    public WeaponStand _standXJF = new WeaponStand();

    // The weapon last put in use (WeaponCenter.SetDefaultWeapon).
    public WeaponDefine curWeapon;

    private static PlayerInfo Player
    {
        get { return DataManager.Manager<PlayerManager>().GetCurPlayer(); }
    }

    private static List<WeaponDefine> Weapons
    {
        get { return DBManager.Instance.Tables.Weapon; }
    }

    public static bool IsOwned(WeaponDefine weapon)
    {
        WeaponState state;
        return Player.Weapons.TryGetValue(weapon.id, out state) && state == WeaponState.Own;
    }

    // Had: owned, or common to every player.
    public static bool IsHad(WeaponDefine weapon)
    {
        return weapon.isCommon == 1 || IsOwned(weapon);
    }

    // The dungeon reward tier of the player: one above the best grade owned (1 when none).
    public int GetMaxWeaponGrade()
    {
        return Player.Weapons.Where(w => w.Value == WeaponState.Own)
            .Select(w => DBManager.Instance.GetConfigById<WeaponDefine>(w.Key))
            .Where(w => w != null).Select(w => w.grade + 1).DefaultIfEmpty(1).Max();
    }

    public string GetWeaponSrc(WeaponDefine data)
    {
        return "weapon/" + data.srcName;
    }

    // The best owned weapon of the type (highest grade, then attack), or null.
    public WeaponDefine GetConstrains(CONSTRAINT_TYPE type)
    {
        return Weapons.Where(w => w.weaponType == (int)type && IsOwned(w)).OrderByDescending(w => w.grade).ThenByDescending(w => w.attack).FirstOrDefault();
    }

    // The weapon type a challenge constraint calls for: a spraying gun for the bullet and bun challenges, else a sniper.
    private static CONSTRAINT_TYPE TypeFor(Global.Enum_ConstraintType type)
    {
        return type == ConstraintType.neo_bullet || type == ConstraintType.neo_baozi ? CONSTRAINT_TYPE.Shotgun : CONSTRAINT_TYPE.Sniper;
    }

    public FoundWeapon GetWeaponDataFromConstrain(Global.Enum_ConstraintType type, bool includeLocked, PayParam param)
    {
        WeaponDefine weapon = GetConstrains(TypeFor(type));
        if (weapon == null && includeLocked)
        {
            weapon = Weapons.FirstOrDefault(w => w.weaponType == (int)TypeFor(type));
        }
        return weapon == null ? null : new FoundWeapon { data = weapon };
    }

    // The waves of a constraint: the challenges that carry it.
    public int GetAllWaves(Global.Enum_ConstraintType type)
    {
        return DBManager.Instance.Tables.ChallengeData.Count(c => c.ConstraintType == (int)type);
    }

    // The weapon a box of this level holds: one of the constraint's type the player lacks, of the box's grade or lower.
    public WeaponDefine GetConstrainsFromBox(int boxLevel, Global.Enum_ConstraintType type)
    {
        return Weapons.FirstOrDefault(w => w.weaponType == (int)TypeFor(type) && w.grade <= boxLevel && !IsOwned(w));
    }

    public int GetStageLevelCoinRewards(int stageLevel)
    {
        LevelDefine level = LevelSys.Instance().GetLevelDefineById(stageLevel);
        return level != null ? level.coinsStar1 : 0;
    }

    // Puts each weapon in use for its type, and saves.
    public void EquipBestWeapon(List<WeaponDefine> weapons)
    {
        foreach (WeaponDefine weapon in weapons)
        {
            Player.WeaponsInUse[weapon.weaponType] = weapon.id;
        }
        DataManager.Manager<PlayerManager>().Save();
    }
}

public static class BagManager
{
    // The weapon type of the best weapon in the bag (highest grade, the latest got first), or -1 for an empty bag.
    public static int GetLatestAndBestWeapon()
    {
        WeaponDefine best = DBManager.Instance.Tables.Weapon.Where(WeaponManager.IsOwned).OrderByDescending(w => w.grade).ThenByDescending(w => w.id).FirstOrDefault();
        return best != null ? best.weaponType : -1;
    }
}
