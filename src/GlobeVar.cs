using System.Collections.Generic;
using System.Linq;
using UnityEngine;

// The battle player's weapon choice: which weapons it carries (saved as "SelectWeaponsInfo",
// ids joined by '@'), the one in its hand, where its centre is, and the buffs its peers hold.
public static class GlobeVar
{
    public static List<UpdateBuffInfo> peerBuffs = new List<UpdateBuffInfo>();

    public static bool IsTrailWeapon(int weaponId)
    {
        return RewardRandomInfo.IsTrailWeapon(weaponId);
    }

    // Drops the removed weapons from the saved choice, adds the chosen ones and carries them.
    public static void SendCmdChooseWeapons(List<int> remove, List<int> choose)
    {
        List<int> chosen = DeserializeUnLockWeapon(LocalSave.GetString("SelectWeaponsInfo", string.Empty)).Except(remove).Union(choose).ToList();
        LocalSave.SetString("SelectWeaponsInfo", string.Join("@", chosen));
        Globe.player.EquipWeapon(chosen.ToArray());
    }

    // Puts the first weapon carried in the player's hand.
    public static void ChangePlayerWeaponId()
    {
        if (Globe.player.WeaponInfos.Count > 0)
        {
            Globe.player.weapon.EquipWeapon(Globe.player.WeaponInfos.Keys.First());
        }
    }

    public static Vector3 GetPlayerCenterOffset()
    {
        Collider body = Globe.player.GetComponent<Collider>();
        return body != null ? body.bounds.center - Globe.player.transform.position : Vector3.up;
    }

    public static List<int> DeserializeUnLockWeapon(string ids)
    {
        return string.IsNullOrEmpty(ids) ? new List<int>() : ids.Split('@').Select(int.Parse).ToList();
    }

    // Every weapon of the list but the one kept.
    public static List<int> GetRemoveList(List<int> weapons, int keep)
    {
        return weapons.Where(id => id != keep).ToList();
    }

    // One of the blueprint weapon ids, at random.
    public static int RandomModelCardIDsWeapon(string ids)
    {
        List<int> list = DeserializeUnLockWeapon(ids);
        return list[Random.Range(0, list.Count)];
    }

    // The peers' buffs of a type, null when there is none.
    public static List<UpdateBuffInfo> GetPeerBuffsByType(int type)
    {
        List<UpdateBuffInfo> buffs = peerBuffs.Where(b => b.type == type).ToList();
        return buffs.Count > 0 ? buffs : null;
    }
}
