using System.Linq;
using quarolio;

// The battle's running choices: the melee weapon mastered (the common weapon every player has).
public static class GlobeRunTime
{
    public static WeaponDefine weaponMASTMelee
    {
        get { return DBManager.Instance.Tables.Weapon.FirstOrDefault(w => w.isCommon == 1); }
    }
}
