using System.Collections.Generic;
using UnityEngine;

// What DataManager keeps of the backpack: each weapon's ammo (and a copy for the gold fight), the
// ammo refill countdown, the player's role, and the game's event log.
public partial class DataManager
{
    public class RefreshWeaponData
    {
        public float reAmmoTime;
    }

    public class RoleData
    {
        public int level = 1;
    }

    public Dictionary<int, weapon> backpackWeapons = new Dictionary<int, weapon>();
    public Dictionary<int, weapon> fightGoldBackUpWeapon = new Dictionary<int, weapon>();
    public RefreshWeaponData mRefreshWeaponData = new RefreshWeaponData();
    public RoleData mRoleData = new RoleData();

    // The backpack entry of the weapon; its ammo is the player's saved bullets, as saved now (a
    // reward saves more during the run).
    public weapon GetWeaponSafely(int backpackId)
    {
        int saved;
        if (Manager<PlayerManager>().GetCurPlayer().WeaponsBullets.TryGetValue(backpackId, out saved) || !backpackWeapons.ContainsKey(backpackId))
        {
            GetWeaponSafely(backpackWeapons, backpackId).currentClip = saved;
        }
        return GetWeaponSafely(backpackWeapons, backpackId);
    }

    public weapon GetWeaponSafely(Dictionary<int, weapon> weapons, int backpackId)
    {
        weapon entry;
        if (!weapons.TryGetValue(backpackId, out entry))
        {
            entry = new weapon();
            weapons[backpackId] = entry;
        }
        return entry;
    }

    // One event line: its kind first, then its values.
    public static void Log(string[] fields)
    {
        Debug.Log(string.Join("|", fields));
    }
}
