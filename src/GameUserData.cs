using UnityEngine;

// The player's values by key: the weapon in use (GWCurIndex) is kept in the saved player, for
// the practice and as its type's weapon in use; other keys in PlayerPrefs.
public static class GameUserData
{
    public static void SetInt(string key, int value)
    {
        if (key != Const.GWCurIndex)
        {
            PlayerPrefs.SetInt(key, value);
            return;
        }
        DataManager.Manager<PlayerManager>().GetCurPlayer().WeaponInUseCS = value;
        quarolio.WeaponDefine weapon = quarolio.DBManager.Instance.Tables.GetWeaponByid(value);
        if (weapon != null)
            Singleton<WeaponCenter>.Instance.SetDefaultWeapon(weapon);
        DataManager.Manager<PlayerManager>().Save();
    }
}
