using UnityEngine;

// How many unlock ads the player has watched for each weapon (saved); 2 unlocks it.
public static class WeaponUnlockManager
{
	public static int get(int weaponId)
	{
		return PlayerPrefs.GetInt("weapon_unlock_" + weaponId, 0);
	}

	// Stores the count watched for the weapon.
	public static void add(int weaponId, int count)
	{
		PlayerPrefs.SetInt("weapon_unlock_" + weaponId, count);
	}
}
