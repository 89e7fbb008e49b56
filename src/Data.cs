using System.Collections.Generic;
using quarolio;
using UnityEngine;

// The data the reward box starts from: fresh lists of the mate equipment and the weapons, and
// whether its coins can be picked without an ad (saved).
public static class Data
{
    public static List<MateEquipmentDefine> allMateEquipmentDefine()
    {
        return new List<MateEquipmentDefine>(DBManager.Instance.Tables.MateEquipment);
    }

    public static List<WeaponDefine> allWeaponDefine()
    {
        return new List<WeaponDefine>(DBManager.Instance.Tables.Weapon);
    }

    public static void SetRewardBoxCoinCanPick(bool canPick)
    {
        PlayerPrefs.SetInt("RewardBoxCoinCanPick", canPick ? 1 : 0);
    }

    public static bool GetRewardBoxCoinCanPick()
    {
        return PlayerPrefs.GetInt("RewardBoxCoinCanPick", 0) == 1;
    }
}
