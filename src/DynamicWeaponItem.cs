/*
 * A weapon entry in a scrolling list that shows its grade badge, magazine capacity and bullet-box
 * count, and reacts to clicks. onUpdateItem binds the entry to the weapon at an index, fills the
 * grade sprite and bullet texts, and caches weaponId and mWeapon for later calls. A click either
 * toggles the in-scene bullets box when a HUD exists, or opens the buy-bullets window, whose
 * completion callback refreshes the texts. While IsCountDown is set, Update counts
 * remainingBullets down and then unlocks the bullet box.
 */
using quarolio;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using Velvero;

public class DynamicWeaponItem : UIBehaviour, IDynamicScrollViewItem
{
	private readonly Color[] colors = {
		new Color(0.658f, 0.262f, 0.658f),
		new Color(0.121f, 0.552f, 0.886f),
		new Color(0.137f, 0.713f, 0.713f),
		new Color(0.085f, 0.868f, 0.562f),
		new Color(0.925f, 0.925f, 0.226f),
		new Color(0.925f, 0.659f, 0.034f),
		new Color(0.925f, 0.407f, 0.407f)
	};
	
	public Text bulletCounts; //弹夹容量数值
	
	public Text countDownText; //倒计时

	public Image background;
	
	[SerializeField] private Image weaponIcon;

	private int weaponId;

	private WeaponDefine mWeapon;

	[SerializeField] private Button btn;
	[SerializeField] private Image selectedImg;
	[SerializeField] private Image mask;
	
	[SerializeField] private Image weaponLevel; //武器等级
	[SerializeField] private Sprite sprite_C;
	[SerializeField] private Sprite sprite_B;
	[SerializeField] private Sprite sprite_A;
	[SerializeField] private Sprite sprite_S;
	[SerializeField] private Sprite sprite_SS;

	private bool IsCountDown = false;
	private int remainingBullets; //剩余子弹数

	[SerializeField] private Transform endTrans; //用于DropShot的位置终点

	protected override void Awake()
	{
		base.Awake();
		btn.onClick.AddListener(OnBtnClick);
	}
	
	//解锁弹夹
	private void Update()
	{
		// Decrements once per Update call, so the countdown is measured in frames. At zero the
		// entry shows an empty text when this is the player's current gun inside a dungeon, or the
		// "unlock" string otherwise, and the unlock request carries that same flag.
		if (IsCountDown)
		{
			countDownText.text = remainingBullets + "";

			remainingBullets--;
			
			if (remainingBullets <= 0)
			{
				IsCountDown = false;

				bool useInDungon = IsDungonUsedWeapon();
				
				countDownText.text = useInDungon ? "" : AW.Module.Language.Get("unlock");
				
				GameLogic.Release.Weapon.unLockBulletBroxNumber(weaponId, useInDungon);

				mask.enabled = false;
			}
		}
	}

	private bool IsDungonUsedWeapon()
	{
		// True only in a dungeon (HUD instance present) and when this entry's weapon is the gun
		// the player is holding.
		return null != UIHudController.Instance && weaponId == EntityMgr.Instance.Player.NowGun;
	}
	
	//更新UI Item
	public void onUpdateItem(int index)
	{
		mWeapon = WeaponDefine.Get(index);

		//武器ID取法
		weaponId = mWeapon.id;

		SetWeaponLevel((Global.WeaponGrade)mWeapon.grade);

		InitBulletsData(mWeapon); //设置弹夹数据
	}

	//子弹夹数据设置
	void InitBulletsData(WeaponDefine mWeapon)
	{
		var hasBullets = CMDWeaponManager.Instance.bulletBoxNumberList.ContainsKey(weaponId);

		// The product is truncated to an int before the multiplication by 6: stageMagMax 10 with a
		// multiplier of 1.55 gives 15, shown as 90.
		bulletCounts.text = (int) (mWeapon.stageMagMax * mWeapon.stageMagSizeUpg[mWeapon.upgradeStage]) * 6 + "";
		// Shows the stored count when bulletBoxNumberList has this weapon's id, otherwise the
		// "unlock" text.
		countDownText.text =
			hasBullets
				? CMDWeaponManager.Instance.bulletBoxNumberList[weaponId] + ""
				: AW.Module.Language.Get("unlock");
	}

	public void OnBtnClick()
	{
		if (null != UIHudController.Instance)
		{
			DungonPopUpBuyBulletsPanel();
			return;
		}

		PopUpBuyBulletsPanel();
	}
	
	private void DungonPopUpBuyBulletsPanel()
	{
		// In a dungeon, only the weapon currently held can open the bullets box; any other shows
		// an error tip.
		if (weaponId != EntityMgr.Instance.Player.NowGun)
		{
			TipsManager.Instance.showTipsErrorCenter(AW.Module.Language.Get("cantBuy"));
			return;
		}

		Transform bulletsBox = MainSceneHudController.Instance.BulletsBox;

		// Reads the box's current visibility and flips it, showing or hiding the selection frame
		// and grade badge together with the box.
		bool isEdit = bulletsBox.gameObject.activeSelf;
		
		MonoHelper.SetActive(bulletsBox.gameObject, !isEdit);
		MonoHelper.SetActive(selectedImg.gameObject, !isEdit);
		MonoHelper.SetActive(weaponLevel.gameObject, !isEdit);
	}

	
	private void PopUpBuyBulletsPanel()
	{
		// The callback re-runs InitBulletsData once buying finishes, so the texts pick up the new
		// bullet-box count.
		var mBuyBulletsData = new CBuyBulletsUI.BuyBulletsData(weaponId, delegate { OnComplete(); });
		UICtrlManager.Instance.OpenUI(UIConfig.BUY_BULLETS, mBuyBulletsData);
	}

	private void OnComplete()
	{
		InitBulletsData(mWeapon);
	}
	
	void SetWeaponLevel(Global.WeaponGrade weaponGrade)
	{
		// Grades 0 to 4 map to C, B, A, S and SS; any other value leaves the previous sprite in
		// place.
		switch ((int) weaponGrade)
		{
			case 0:
				weaponLevel.sprite = sprite_C;
				break;
			case 1:
				weaponLevel.sprite = sprite_B;
				break;
			case 2:
				weaponLevel.sprite = sprite_A;
				break;
			case 3:
				weaponLevel.sprite = sprite_S;
				break;
			case 4:
				weaponLevel.sprite = sprite_SS;
				break;
		}
	}
	

	private void OnCountDown()
	{
		IsCountDown = true;
	}

	void OnSetActive(GameObject go, bool isShow)
	{
		go.SetActive(isShow);
	}
}
