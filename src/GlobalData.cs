using System.Linq;
using Google.Protobuf.Collections;
using quarolio;
using UnityEngine;
using UnityEngine.UI;

// The data the server sent: the player's weapons and the player's brief.
public class GlobalData
{
    public class PlayerBrief
    {
        public int CurWeaponUpgradeID;
    }

    public static readonly GlobalData Ins = new GlobalData();

    // Set when the level map must be built again; the kind of small game being played.
    public static bool RefreshMap;
    public static SmallGameType ChallengeType;

    public RepeatedField<Res_playerWeaponInfo> weaponInfo = new RepeatedField<Res_playerWeaponInfo>();

    public PlayerBrief player = new PlayerBrief();
}

public partial class Global
{
    // The weapon classes (as Global.WeaponType).
    public enum WeaponClass
    {
        Riflt = 0,
        Sniper = 1,
        Shotgun = 2,
        Machinegun = 3,
        Bow = 20000,
        Crossbow = 30000
    }
}

// One of the player's weapons as the server sends it.
public class Res_playerWeaponInfo
{
    public int WeaponUid;
    public int WeaponClass;
    public int WeaponGrade;
    public int WeaponLevel;
}

// An item's config: its icon, its class and its text.
public class ItemData
{
    public string resourceId;
    public int classificationId;
    public string content;
}

public partial class Main
{
    // The item config of a weapon of this class and grade (from the Weapon table), or null.
    public static ItemData getItemData(int weaponClass, int grade)
    {
        WeaponDefine weapon = DBManager.Instance.Tables.Weapon.FirstOrDefault(w => w.weaponType == weaponClass && w.grade == grade);
        return weapon == null ? null : new ItemData { resourceId = weapon.srcName, classificationId = weapon.weaponType, content = weapon.name };
    }
}

// The client's resources: sprites that may be missing.
public class client_resource
{
    public class Loader
    {
        public Sprite loadSprOptional(string path)
        {
            return Resources.Load<Sprite>(path);
        }
    }

    public static readonly client_resource Ins = new client_resource();

    public Loader load = new Loader();
}

public static class GameCommon
{
    // Long guns' icons lie slanted, the others straight.
    public static void setWeaponRole(Image icon, Global.WeaponClass weaponClass)
    {
        bool longGun = weaponClass == Global.WeaponClass.Sniper || weaponClass == Global.WeaponClass.Bow || weaponClass == Global.WeaponClass.Crossbow;
        icon.transform.localEulerAngles = new Vector3(0, 0, longGun ? -45f : 0f);
    }

    public static Sprite GetWeaponMask(Global.WeaponGrade grade)
    {
        return Resources.Load<Sprite>("IMG/Mask/mask_" + grade);
    }
}
