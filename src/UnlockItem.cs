using UnityEngine;
using UnityEngine.UI;
using UnityEngine.U2D;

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
		// The atlas must hold a sprite named Unlock_ plus the weapon id, for example Unlock_5.
		gun.sprite = unlockPanel.spriteAtlas.GetSprite("Unlock_" + mWeapon.weaponId);
		SetWeaponLevel(mWeapon.grade);
	}

	public void SetWeaponLevel(Global.WeaponGrade weaponGrade)
	{
	}
}
