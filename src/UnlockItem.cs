/*
 * Fills an item's gun image from the panel's atlas sprite "Unlock_" plus the weapon id, e.g. id 7
 * gives "Unlock_7", and its grade image from Resources.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.U2D;
using quarolio;

public class UnlockItem : MonoBehaviour
{
	[SerializeField]
	private Image gun;

	[SerializeField]
	private Text weaponName;

	[SerializeField]
	private Image weaponLevel;

	private void Start()
	{
	}

	public void SetWeaponInfo(WeaponDefine mWeapon, UnlockPanel unlockPanel)
	{
		gun.sprite = unlockPanel.spriteAtlas.GetSprite("Unlock_" + mWeapon.id);
		// A grade number with no WeaponGrade name prints as the number, giving a path such as
		// UI/5.
		SetWeaponLevel((Global.WeaponGrade)mWeapon.grade);
	}

	// The grade's sprite, from Resources at "UI/<grade>", for example UI/S.
	public void SetWeaponLevel(Global.WeaponGrade weaponGrade)
	{
		weaponLevel.sprite = Resources.Load<Sprite>("UI/" + weaponGrade);
	}
}
