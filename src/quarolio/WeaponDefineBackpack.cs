using System.Collections.Generic;

namespace quarolio
{
// A weapon row as the backpack, the shop and the ammo panel show it: its gun type, its shown
// properties and the ammo the player has for it.
public partial class WeaponDefine
{
	// Text shown under the name on the purchase panel (the table has no such column yet).
	public string briefDescription;

	// Magazine size multiplier per upgrade stage, and the stage reached (no upgrades yet: stage 0).
	public List<float> stageMagSizeUpg = new List<float> { 1f };

	public int upgradeStage;

	public global::Global.WeaponType type
	{
		get { return (global::Global.WeaponType)weaponType; }
	}

	public int stageMagMax
	{
		get { return clipCapcity; }
	}

	public WeaponParameter weaponParameter
	{
		get
		{
			return new WeaponParameter
			{
				PrepareSpeed = displayPrepareSpeed,
				BulletSpeed = displayBulletSpeed,
				Scope = displayScopeFOV,
				BulletCapacity = clipCapcity,
				AttackRange = scopeFOV
			};
		}
	}

	// The backpack keeps one entry per weapon, under the weapon's id.
	public int backpackId
	{
		get { return id; }
	}

	public int currentClip
	{
		get { return DataManager.Instance.GetWeaponSafely(backpackId).currentClip; }
	}

	public int GetClipSize()
	{
		return clipCapcity;
	}

	// The ammo of one clip, up to the ammo the weapon can hold: a clip loaded and its reserve.
	public int GetBulletMin()
	{
		return clip;
	}

	public int GetMaxAmmo()
	{
		return clip + bulletLimit;
	}

	// The weapon at this place in the weapon table.
	public static WeaponDefine Get(int index)
	{
		return DBManager.Instance.Tables.Weapon[index];
	}
}

// The five properties a weapon panel grades: prepare speed, bullet speed, scope, clip capacity and
// attack range (the scope's field of view: the wider, the more it covers).
public class WeaponParameter
{
	public float PrepareSpeed;
	public int BulletSpeed;
	public int Scope;
	public int BulletCapacity;
	public float AttackRange;
}
}
