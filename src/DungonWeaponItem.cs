/*
 * One weapon card in the dungeon gun factory panel. InitData fills it from a weapon definition, a
 * click reports it to the owning panel, and the panel calls SelectWeapon to switch its highlight.
 */
using AW.Game.Mediator;
using UnityEngine;
using UnityEngine.UI;

public class DungonWeaponItem : MonoBehaviour
{
	public GameObject normalBg;

	public GameObject selectBg;
	
	public GameObject ok;
	
	public Image gunIcon;
	
	public Text gunName;
	
	public Text bulletCountTxt;
	
	public Button btn;

	public DungonWeaponPanel dungonWeaponPanel;

	[HideInInspector]
	public int weaponID;

	private void Start()
	{
		// The lambda reads dungonWeaponPanel at click time, so the panel only has to set it before
		// the first click.
		btn.onClick.AddListener(() => dungonWeaponPanel.OnSelectWeapon(this));
	}

	public void SelectWeapon(bool select)
	{
		selectBg.SetActive(select);
		normalBg.SetActive(!select);
		ok.SetActive(select);
	}

	public void InitData(quarolio.WeaponDefine weapon)
	{
		weaponID = weapon.id;
		gunIcon.sprite = GameTools.GetAtlasSpriteIcon(weapon);
		gunName.text = weapon.name;
		// The bullet count comes from DungonManager, not from the weapon, so every card shows the
		// same number.
		bulletCountTxt.text = DungonManager.DungonBulletPerGun.ToString();
	}
}
