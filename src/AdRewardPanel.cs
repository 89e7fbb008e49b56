/*
 * Runs a lucky-draw panel: each show picks a random weapon type as the prize with a random
 * fragment count, builds Live2D weapon models for a 3D carousel, and lets the player pay coins (or
 * nothing, on a limited weapon's free draw) to watch a rewarded ad. The ad callback credits the
 * fragments to the saved player, fills the progress bar and flies reward icons. Start wires the
 * buttons and looks up shared scene objects before calling OnShow, which resets the per-show state
 * and calls InitView. Carousel callbacks refresh the name, level and stat icons, and wire the
 * unlock-by-ad button once per show.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using ixdato;
using Live2D.Cubism.Core;
using Live2D.Cubism.Rendering;
using quarolio;
using quarolio.data;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public partial class AdRewardPanel : MonoBehaviour
{
	[SerializeField]
	private Canvas mCanvas;

	private Camera mCamera;

	[SerializeField]
	private Button btnAd;

	[SerializeField]
	private Button btnAdLoad;

	[SerializeField]
	private Button btnBack;

	[SerializeField]
	private Button btnTip;

	[SerializeField]
	private Button btnCountDown;

	[SerializeField]
	private Button btnAdCountDown;

	[SerializeField]
	private Button btnLeft;

	[SerializeField]
	private Button btnRight;

	[SerializeField]
	private Button btnLock;

	[SerializeField]
	private Text txtCountDown;

	[SerializeField]
	private Text txtAdCountDown;

	[SerializeField]
	private Text dollarTxt;

	[SerializeField]
	private Text weaponName;

	[SerializeField]
	private Image weaponLevel;

	[SerializeField]
	private Text prgsText;

	[SerializeField]
	private Image prgsImg;

	[SerializeField]
	private GameObject weaponTip;

	[SerializeField]
	private GameObject pgrsContainer;

	[SerializeField]
	private Text prepareSpeedRatioText;

	[SerializeField]
	private Text bulletSpeedRatioText;

	[SerializeField]
	private Text magnificationRatioText;

	[SerializeField]
	private Text cartridgeCapacityTxt;

	[SerializeField]
	private Text attackRangeTxt;

	[SerializeField]
	private Text txtTip1;

	[SerializeField]
	private Text txtTip2;

	[SerializeField]
	private Transform AnimRoot;

	[SerializeField]
	private Transform AnimStartPos;

	[SerializeField]
	private Transform AnimEndPos;

	[SerializeField]
	private List<GameObject> AnimItems;

	[SerializeField]
	private Image changeBullet;

	[SerializeField]
	private Image bulletSpeed;

	[SerializeField]
	private Image sightDistance;

	[SerializeField]
	private Image chamberCapacity;

	[SerializeField]
	private Image AttackRange;

	[SerializeField]
	private Sprite changeBullet_CN;

	[SerializeField]
	private Sprite bulletSpeed_CN;

	[SerializeField]
	private Sprite sightDistance_CN;

	[SerializeField]
	private Sprite chamberCapacity_CN;

	[SerializeField]
	private Sprite AttackRange_CN;

	[SerializeField]
	private ShopWeaponUI weaponUI;

	[SerializeField]
	private AdRewardPanelGainWeapon gainWeapon;

	[SerializeField]
	private Button btn_close;

	private WeaponDefine CurrWeaponItem;

	private GameObject Scrol3DContainer;

	private GameObject NoEnoughCoin;

	private PurchaseSuccess UnlockWeaponPanel;

	private ScrollView3DUtil ScrollViewUtil;

	/// <summary>
	/// Live2D weapon models by weapon id, rebuilt empty on each OnShow; CreatModle reuses an entry,
	/// and the rotation and colour resets walk all of them.
	/// </summary>
	private Dictionary<int, GameObject> DicWeaponModel;

	/// <summary>
	/// Weapon ids in the order InitView adds them: the prize, then curWeaponId, then each non-null
	/// shop entry.
	/// </summary>
	private List<int> RewardList;

	private int PrevWeaponIndex;

	/// <summary>
	/// Weapon compared with the carousel centre and WeaponMonoB.Id; OnShow sets it, CheckWeaponId
	/// replaces it with WeaponMonoB.Id.
	/// </summary>
	private int curWeaponId;

	/// <summary>
	/// The prize of the current show: a weapon type value cast to int and used as a weapon id in
	/// every config lookup.
	/// </summary>
	private int curAdWeaponId;

	/// <summary>
	/// Fragments the next successful ad gives, drawn once per show in InitView.
	/// </summary>
	private int curAdRewardCount;

	/// <summary>
	/// Fragments shown by the progress bar; OnPlayAd zeroes it before each ad, so it holds the
	/// latest reward only.
	/// </summary>
	private float sumAdRewardCount;

	/// <summary>
	/// True from OnShow until CheckCountDown or TipOfNoEnoughCoin handles the unlock view, so
	/// CheckCountDown wires the unlock button at most once per show.
	/// </summary>
	private bool IsOpenUnlockView;

	private bool IsFunComplete;

	/// <summary>
	/// Cooldown progress in minutes of frame time; StartTime ends the cooldown when it reaches 1.
	/// </summary>
	private float totalTime;

	/// <summary>
	/// While true, OnClickAd ignores presses; OnAdCooling sets it and StartTime clears it.
	/// </summary>
	private bool IsCountDown;

	public LanguageInfoNewVersion languageInfo;

	private void Start()
	{
		// The draw fires on pointer down through a TriggerListener, added when the button has
		// none.
		TriggerListener triggerListener = TriggerListener.Get(btnAd.gameObject);
		if (triggerListener == null)
		{
			triggerListener = btnAd.gameObject.AddComponent<TriggerListener>();
		}
		triggerListener.onDown = OnClickAd;
		btnAdLoad.onClick.AddListener(OnClickAd);
		btnBack.onClick.AddListener(OnClickBack);
		btnTip.onClick.AddListener(OnClickTip);
		btnCountDown.onClick.AddListener(OnPlayAd);
		btnLeft.onClick.AddListener(delegate
		{
			ScrollViewUtil.ScrollLeft(isLoop: true);
		});
		btnRight.onClick.AddListener(delegate
		{
			ScrollViewUtil.ScrollRight(isLoop: true);
		});
		btn_close.onClick.AddListener(OnClickBack);
		// Leaving through the home or shop button syncs curWeaponId with the weapon now shown.
		MainView.Instance.BottomMenu.HomeBtn.onClick.AddListener(CheckWeaponId);
		MainView.Instance.BottomMenu.ShopBtn.onClick.AddListener(CheckWeaponId);
		// Empty delegates replace any click and drag handlers the EventListener holds, so only the
		// press listener above draws.
		EventListener.Get(btnAd.gameObject).onClick = delegate
		{
		};
		EventListener.Get(btnAd.gameObject).onDrag = delegate
		{
		};
		// Fills the coin text from the saved cash.
		AddDollars(0);
		// These lookups must come before OnShow, which activates Scrol3DContainer and whose draws
		// read NoEnoughCoin.
		NoEnoughCoin = btnAd.gameObject.transform.Find("NoEnoughCoin").gameObject;
		Scrol3DContainer = ScrollView3DUtil.Inst.gameObject;
		UnlockWeaponPanel = weaponUI.gameObject.GetComponent<PurchaseSuccess>();
		Reporter.HiddenReporter();
		// The serialized canvas is replaced by this object's own Canvas, which OnClickBack hides.
		mCanvas = GetComponent<Canvas>();
		// The panel shows as it starts, with the weapon in hand.
		OnShow();
	}

	/// <summary>
	/// A weaponId of -1 means the equipped weapon. Each call resets the draw state and makes a new
	/// model cache, so models from an earlier show are not reused by CreatModle.
	/// </summary>
	public void OnShow(int weaponId = -1)
	{
		Reporter.HiddenReporter();
		AdvertReport.Instance.TryEnquireCache();
		IsFunComplete = false;
		IsOpenUnlockView = true;
		RewardList = new List<int>();
		DicWeaponModel = new Dictionary<int, GameObject>();
		Scrol3DContainer.SetActive(true);
		UpdateLevelImg(null);
		if (weaponId == -1)
		{
			weaponId = GameApp.GetInstance().GetUserState().equipWeapon;
		}
		curWeaponId = weaponId;
		InitView();
		// SetLanguage runs after InitView, so the localized stat sprites take effect from the next
		// tip update, such as a page change.
		SetLanguage();
		if (AdPerception.instance != null)
			AdPerception.instance.OnUIOpen(UIEnum.AdReward);
	}

	/// <summary>
	/// Picks the prize, puts its model under AnimRoot, then builds one carousel model per shop
	/// entry and starts the carousel on the entry whose id equals the prize.
	/// </summary>
	private void InitView()
	{
		// One of six types at random; its enum value doubles as the prize's weapon id.
		Global.WeaponType type = ((IEnumerable<Global.WeaponType>)new Global.WeaponType[6]
		{
			Global.WeaponType.PISTOL,
			Global.WeaponType.RIFILE,
			Global.WeaponType.MELEE,
			Global.WeaponType.SHOTGUN,
			Global.WeaponType.SNIPER,
			Global.WeaponType.MACHINEGUN
		}).Random();
		curAdWeaponId = (int)type;
		WeaponDefine weapon = Configs.GetInstance().GetWeapon(curAdWeaponId);
		// Unity's int Range excludes the upper bound: low 3 and high 6 give 3, 4 or 5.
		curAdRewardCount = UnityEngine.Random.Range(weapon.AdRewardLow, weapon.AdRewardHi);
		Scroll3DViewEnable(able: true);
		RewardList.Add(weapon.WeaponId);
		GameObject gameObject = CreatModle(weapon.WeaponId);
		// Overrides the order 4 that CreatModle sets, so the prize model draws above the carousel
		// models.
		gameObject.GetComponent<CubismRenderer>().MeshRenderer.sortingOrder = 10;
		gameObject.transform.SetParent(AnimRoot, worldPositionStays: false);
		RewardList.Add(curWeaponId);
		for (int i = 0; i < weaponUI.data.Count; i++)
		{
			WeaponDefine weaponDefine = weaponUI.data[i];
			if (weaponDefine != null)
			{
				GameObject model = CreatModle(weaponDefine.WeaponId);
				RewardList.Add(weaponDefine.WeaponId);
				// Each shop model sits on a fixed ray, 2 units nearer its origin per index: i=0 at
				// distance 10, i=1 at 8.
				Ray ray = new Ray(new Vector3(20f, 20f, 20f), new Vector3(-10f, -30.8f, -1f));
				model.transform.position = ray.GetPoint(10f - i * 2f);
				model.SetActive(value: true);
				// CreatModle returns the cached object for an id already built, so a shop entry
				// with the prize id reparents the same model that went under AnimRoot.
				model.transform.SetParent(ScrollView3DUtil.Inst.GetModelRoot(), worldPositionStays: false);
				if (curAdWeaponId == weaponDefine.WeaponId)
				{
					// The start offset passed is i - 1: the entry at i=3 passes 2, and the last
					// vector is (14.4, 25, -2.78).
					int offset = i;
					offset = 1 - offset;
					ScrollViewUtil = ScrollView3DUtil.Inst.GetComponent<ScrollView3DUtil>();
					ScrollViewUtil.InitScroll(weaponDefine.WeaponId, 1.8f, RotateCallback, OnPageChanged, -offset, model.transform.localPosition, new Vector3(i * 4.8f, 25f, -2.78f), isLoop: true);
				}
			}
		}
	}

	/// <summary>
	/// Charges for a draw or finds it free, then plays the ad; a blocked draw shows NoEnoughCoin,
	/// which then blocks later presses as well.
	/// </summary>
	private void OnClickAd()
	{
		// Blocks draws while the ad cooldown runs or an ad is playing.
		if (IsCountDown || !btnAd.enabled)
		{
			return;
		}
		// With the carousel weapon equal to curWeaponId the ad plays with no price check or
		// charge.
		if (WeaponMonoB.Id == curWeaponId)
		{
			OnPlayAd();
			return;
		}
		if (NoEnoughCoin.activeSelf)
		{
			return;
		}
		// Limited weapons keep 1000 here, but the coin check below exempts them, so only
		// non-limited weapons pay their configured Price.
		int price = 1000;
		WeaponDefine weapon = null;
		if (!Configs.GetInstance().IsLimitedWeapon(Global.WeaponBuyType.GIFT, curAdWeaponId) && !Configs.GetInstance().IsLimitedWeapon(Global.WeaponBuyType.EVENT, curAdWeaponId))
		{
			weapon = Configs.GetInstance().GetWeapon(curAdWeaponId);
			price = weapon.Price;
		}
		Tracking.Track("首页_幸运抽奖_点击");
		// A limited weapon gets one free draw while lucky_ad_reward_get reads 0; the flag is
		// written when the ad's reward is given.
		if ((Configs.GetInstance().IsLimitedWeapon(Global.WeaponBuyType.EVENT, curAdWeaponId) || Configs.GetInstance().IsLimitedWeapon(Global.WeaponBuyType.GIFT, curAdWeaponId)) && UserData.GetInt("lucky_ad_reward_get", 1) == 0)
		{
			Tracking.TrackingRealTime("幸运转盘_限时武器_免费抽取", new Dictionary<string, string> { 
			{
				"lmid",
				curAdWeaponId.ToString() ?? ""
			} });
			OnPlayAd();
			return;
		}
		// Three blocking cases: too few coins for a normal weapon, a limited weapon whose id
		// already appears in limitTimeBuyWeapon, or an unlock count of 2 or more.
		if (GameApp.GetInstance().GetUserState().bytecash < price && !(Configs.GetInstance().IsLimitedWeapon(Global.WeaponBuyType.EVENT, curAdWeaponId) || Configs.GetInstance().IsLimitedWeapon(Global.WeaponBuyType.GIFT, curAdWeaponId)))
		{
			NoEnoughCoin.SetActive(value: true);
		}
		else if ((Configs.GetInstance().IsLimitedWeapon(Global.WeaponBuyType.EVENT, curAdWeaponId) || Configs.GetInstance().IsLimitedWeapon(Global.WeaponBuyType.GIFT, curAdWeaponId)) && UserData.GetString("limitTimeBuyWeapon", "").Contains(curAdWeaponId.ToString() ?? ""))
		{
			NoEnoughCoin.SetActive(value: true);
		}
		else if (WeaponUnlockManager.get(curAdWeaponId) >= 2)
		{
			NoEnoughCoin.SetActive(value: true);
		}
		else
		{
			// From here the draw goes ahead: carousel dragging and button rotation stop and every
			// model turns to index 0.
			Scroll3DViewEnable(able: false);
			UpdateWeaponRotate(0);
			if (!Configs.GetInstance().IsLimitedWeapon(Global.WeaponBuyType.GIFT, curAdWeaponId) && !Configs.GetInstance().IsLimitedWeapon(Global.WeaponBuyType.EVENT, curAdWeaponId))
			{
				UserState userState = GameApp.GetInstance().GetUserState();
				// weapon is set here, since this is the same non-limited case that loaded it
				// above.
				userState.bytecash -= weapon.Price;
				GameApp.GetInstance().GetGameData().WriteUserState(userState);
			}
			// An EVENT weapon with draws left (limitTimeAd_Count defaults to 3) is appended to the
			// comma list, so an empty list and id 5 give ",5", and the count drops by one.
			if (Configs.GetInstance().IsLimitedWeapon(Global.WeaponBuyType.EVENT, curAdWeaponId) && UserData.GetInt("limitTimeAd_Count", 3) > 0)
			{
				UserData.SetString("limitTimeBuyWeapon", UserData.GetString("limitTimeBuyWeapon", "") + "," + curAdWeaponId);
				UserData.SetInt("limitTimeAd_Count", UserData.GetInt("limitTimeAd_Count", 3) - 1);
			}
			OnPlayAd();
		}
	}

	/// <summary>
	/// Hides the canvas rather than destroying the object, returns to the main view and reports the
	/// close.
	/// </summary>
	private void OnClickBack()
	{
		mCanvas.enabled = false;
		GameApp.GetInstance().returnMainView();
		if (AdPerception.instance != null)
			AdPerception.instance.OnUIClose(UIEnum.AdReward);
	}

	private void OnClickTip()
	{
		weaponTip.SetActive(!weaponTip.activeSelf);
	}

	/// <summary>
	/// Disables both draw buttons for the ad and restores them in the callback whatever the result,
	/// so OnClickAd's guard blocks presses meanwhile.
	/// </summary>
	private void OnPlayAd()
	{
		// A GIFT weapon's AdLimitPanel is hidden while the ad plays and shown again when it ends.
		if (Configs.GetInstance().IsLimitedWeapon(Global.WeaponBuyType.GIFT, curAdWeaponId))
		{
			MainView.Instance.AdLimitPanel.gameObject.SetActive(value: false);
		}
		btnAd.enabled = false;
		btnCountDown.interactable = false;
		Action<bool> callback = delegate(bool success)
		{
			btnAd.enabled = true;
			btnCountDown.interactable = true;
			if (Configs.GetInstance().IsLimitedWeapon(Global.WeaponBuyType.GIFT, curAdWeaponId))
			{
				MainView.Instance.AdLimitPanel.gameObject.SetActive(value: true);
			}
			if (success)
			{
				// Read before the flag is set, so the free first draw still gets the bonus count
				// below.
				bool isFirstDraw = UserData.GetInt("lucky_ad_reward_get", 1) == 0;
				if (isFirstDraw && (Configs.GetInstance().IsLimitedWeapon(Global.WeaponBuyType.EVENT, curAdWeaponId) || Configs.GetInstance().IsLimitedWeapon(Global.WeaponBuyType.GIFT, curAdWeaponId)))
				{
					UserData.SetInt("lucky_ad_reward_get", 1);
				}
				// Credits curAdRewardCount before the shown count is chosen, so the bonus below
				// only changes the label.
				addRewardWeapon();
				WeaponDefine weapon = Configs.GetInstance().GetWeapon(curAdWeaponId);
				if (weapon.WeaponText != null)
				{
					int rewardCount = curAdRewardCount;
					if ((Configs.GetInstance().IsLimitedWeapon(Global.WeaponBuyType.EVENT, curAdWeaponId) || Configs.GetInstance().IsLimitedWeapon(Global.WeaponBuyType.GIFT, curAdWeaponId)) && isFirstDraw)
					{
						weapon = Configs.GetInstance().GetWeapon(curAdWeaponId);
						// First-draw bonus on a limited weapon: AdRewardLow 3 shows x30.
						rewardCount = weapon.AdRewardLow * 10;
					}
					PlayRewardAnim(weapon.WeaponText, rewardCount);
				}
				else
				{
					PlayRewardAnim();
				}
			}
		};
		// Zeroed per ad, so the bar shows only this ad's fragments.
		sumAdRewardCount = 0f;
		UserData.SetString(Configs.FROM_LABLE, "");
		// The callback runs when the LuckyDraw ad ends, with success deciding whether to reward.
		AdvertSystem.Instance.GetAdvertSystem().PlayAd(Global.NodeFilter.LuckyDraw, callback);
	}

	/// <summary>
	/// When the weapon shown differs from curWeaponId, sets the unlock prefab visibility of both
	/// weapons, then adopts the new id.
	/// </summary>
	private void CheckWeaponId()
	{
		if (curWeaponId != WeaponMonoB.Id)
		{
			if (Utils.IsSuperWeapon(WeaponMonoB.Id))
			{
				NodeUnlockSprWpnController unlockController = MainView.Instance.mWCsops[WeaponMonoB.Id].transform.Find("NodeUnlockSprWpnController").GetComponent<NodeUnlockSprWpnController>();
				if (unlockController == null)
				{
					MainView.Instance.mWCsops[WeaponMonoB.Id].transform.Find("buchang_shop_unlock_prefab").gameObject.SetActive(value: false);
				}
			}
			GameObject unlockPrefab = MainView.Instance.mWCsops[curWeaponId].transform.Find("buchang_shop_unlock_prefab").gameObject;
			// A shop-unlock weapon unlocked twice or more shows its unlock prefab only when no ad
			// is ready.
			if (unlockPrefab != null && Configs.GetInstance().IsShopUnlock(curWeaponId) && WeaponUnlockManager.get(curWeaponId) >= 2)
			{
				if (LayaAds.check_ReadyToPlay())
				{
					unlockPrefab.SetActive(value: false);
				}
				else
				{
					unlockPrefab.SetActive(value: true);
				}
			}
		}
		curWeaponId = WeaponMonoB.Id;
	}

	/// <summary>
	/// Called on each carousel turn. The first time in a show that the centre item equals
	/// curWeaponId, wires the unlock button of WeaponMonoB.Id by kind: super weapon, shop-unlock
	/// weapon, or neither.
	/// </summary>
	private void CheckCountDown()
	{
		if (ScrollViewUtil.GetCurrCenterItemWeaponID() == curWeaponId)
		{
			IsFunComplete = true;
			if (IsFunComplete && IsOpenUnlockView)
			{
				IsOpenUnlockView = false;
				if (Utils.IsSuperWeapon(WeaponMonoB.Id))
				{
					GameObject unlockPrefab = MainView.Instance.mWCsops[WeaponMonoB.Id].transform.Find("buchang_shop_unlock_prefab").gameObject;
					if (unlockPrefab != null)
					{
						unlockPrefab.SetActive(value: true);
						// Listeners are removed first, so this handler replaces any earlier one
						// rather than adding a second.
						unlockPrefab.transform.Find("vedio_btn").GetComponent<Button>().onClick.RemoveAllListeners();
						unlockPrefab.transform.Find("vedio_btn").GetComponent<Button>().onClick.AddListener(delegate
						{
							unlockPrefab.transform.Find("vedio_btn").GetComponent<Button>().GetComponent<UnlockWeaponManager>()?.InitWeaponUnlockManager(Utils.IsSuperWeapon(WeaponMonoB.Id));
							Action<bool> callback = delegate(bool success)
							{
								if (success)
								{
									// A watched ad records the super weapon with count 0 and shows
									// it owned.
									WeaponUnlockManager.add(WeaponMonoB.Id, 0);
									onWeaponUnlock();
								}
							};
							// The weapon id is cast to NodeFilter to choose the ad placement.
							AdvertSystem.Instance.GetAdvertSystem().PlayAd((Global.NodeFilter)WeaponMonoB.Id, callback);
						});
					}
				}
				else if (Configs.GetInstance().IsShopUnlock(WeaponMonoB.Id))
				{
					int unlockCount = WeaponUnlockManager.get(WeaponMonoB.Id);
					// Two or more unlocks leave nothing to offer.
					if (unlockCount >= 2)
					{
						IsOpenUnlockView = false;
						return;
					}
					GameObject shopUnlockPrefab = MainView.Instance.mWCsops[WeaponMonoB.Id].transform.Find("buchang_shop_unlock_prefab").gameObject;
					if (shopUnlockPrefab != null)
					{
						shopUnlockPrefab.SetActive(value: true);
						shopUnlockPrefab.transform.Find("vedio_btn").GetComponent<Button>().onClick.RemoveAllListeners();
						shopUnlockPrefab.transform.Find("vedio_btn").GetComponent<Button>().onClick.AddListener(delegate
						{
							// unlockCount was read when the handler was wired, so each click with
							// no ad ready stores that value plus one: a count of 0 gives 1 however
							// many clicks.
							if (LayaAds.check_ReadyToPlay())
							{
								LayaAds.Instance.ShowReward(Global.Video_ShowPos.Shop_Unlock);
							}
							else
							{
								UnlockWeaponManager unlockManager = shopUnlockPrefab.transform.Find("vedio_btn").gameObject.GetComponent<UnlockWeaponManager>();
								unlockManager.InitWeaponUnlockManager(unlockCount != 0);
								WeaponUnlockManager.add(WeaponMonoB.Id, unlockCount + 1);
							}
						});
					}
				}
				else
				{
					IsOpenUnlockView = false;
				}
			}
		}
		else
		{
			IsFunComplete = false;
		}
	}

	/// <summary>
	/// The page value is used as a weapon id: the int overload of UpdateTipInfo does the config
	/// lookup.
	/// </summary>
	private void OnPageChanged(int index)
	{
		UpdateTipInfo(index);
	}

	private void UpdateTipInfo(int weaponId)
	{
		WeaponDefine weapon = Configs.GetInstance().GetWeapon(weaponId);
		UpdateLevelImg(weapon);
	}

	/// <summary>
	/// Null leaves the panel unchanged. Levels 1-5 pick Level1-Level5, 6 picks SR, and any other
	/// level keeps the last sprite.
	/// </summary>
	private void UpdateLevelImg(WeaponDefine curr_Weapon)
	{
		if (curr_Weapon == null)
		{
			return;
		}
		weaponName.text = curr_Weapon.Name;
		switch (curr_Weapon.Level)
		{
		case 1:
			weaponLevel.sprite = MainView.Instance.Sprite.Level1;
			break;
		case 2:
			weaponLevel.sprite = MainView.Instance.Sprite.Level2;
			break;
		case 3:
			weaponLevel.sprite = MainView.Instance.Sprite.Level3;
			break;
		case 4:
			weaponLevel.sprite = MainView.Instance.Sprite.Level4;
			break;
		case 5:
			weaponLevel.sprite = MainView.Instance.Sprite.Level5;
			break;
		case 6:
			weaponLevel.sprite = MainView.Instance.Sprite.SR;
			break;
		}
		// The cast selects the WeaponType overload, not the weapon-id one.
		UpdateTipInfo((Global.WeaponType)curr_Weapon.Type);
	}

	/// <summary>
	/// In English, ranged types show only bullet speed and sight distance, and melee only attack
	/// range and bullet speed, each with its _CN sprite at native size; other languages also show
	/// the capacity and reload rows. Types not listed keep the last layout.
	/// </summary>
	private void UpdateTipInfo(Global.WeaponType type)
	{
		switch (type)
		{
		case Global.WeaponType.PISTOL:
			if (languageInfo.languageIndex == LanguageInfoNewVersion.EN_CurrIndex)
			{
				chamberCapacity.gameObject.SetActive(value: false);
				cartridgeCapacityTxt.gameObject.SetActive(value: false);
				changeBullet.gameObject.SetActive(value: false);
				bulletSpeed.GetComponent<Image>().sprite = bulletSpeed_CN;
				bulletSpeed.GetComponent<Image>().SetNativeSize();
				sightDistance.GetComponent<Image>().sprite = sightDistance_CN;
				sightDistance.GetComponent<Image>().SetNativeSize();
				bulletSpeed.gameObject.SetActive(value: true);
				sightDistance.gameObject.SetActive(value: true);
			}
			else
			{
				chamberCapacity.gameObject.SetActive(value: true);
				cartridgeCapacityTxt.gameObject.SetActive(value: true);
				changeBullet.gameObject.SetActive(value: true);
				bulletSpeed.gameObject.SetActive(value: true);
				sightDistance.gameObject.SetActive(value: true);
			}
			// Ranged types never show attack range.
			attackRangeTxt.gameObject.SetActive(value: false);
			AttackRange.gameObject.SetActive(value: false);
			break;
		case Global.WeaponType.RIFILE:
		case Global.WeaponType.SHOTGUN:
		case Global.WeaponType.SNIPER:
		case Global.WeaponType.MACHINEGUN:
		case Global.WeaponType.BOW:
			if (languageInfo.languageIndex == LanguageInfoNewVersion.EN_CurrIndex)
			{
				chamberCapacity.gameObject.SetActive(value: false);
				cartridgeCapacityTxt.gameObject.SetActive(value: false);
				changeBullet.gameObject.SetActive(value: false);
				bulletSpeed.GetComponent<Image>().sprite = bulletSpeed_CN;
				bulletSpeed.GetComponent<Image>().SetNativeSize();
				sightDistance.GetComponent<Image>().sprite = sightDistance_CN;
				sightDistance.GetComponent<Image>().SetNativeSize();
				bulletSpeed.gameObject.SetActive(value: true);
				sightDistance.gameObject.SetActive(value: true);
			}
			else
			{
				chamberCapacity.gameObject.SetActive(value: true);
				cartridgeCapacityTxt.gameObject.SetActive(value: true);
				changeBullet.gameObject.SetActive(value: true);
				bulletSpeed.gameObject.SetActive(value: true);
				sightDistance.gameObject.SetActive(value: true);
			}
			attackRangeTxt.gameObject.SetActive(value: false);
			AttackRange.gameObject.SetActive(value: false);
			break;
		case Global.WeaponType.MELEE:
			if (languageInfo.languageIndex == LanguageInfoNewVersion.EN_CurrIndex)
			{
				chamberCapacity.gameObject.SetActive(value: false);
				cartridgeCapacityTxt.gameObject.SetActive(value: false);
				changeBullet.gameObject.SetActive(value: false);
				AttackRange.GetComponent<Image>().sprite = AttackRange_CN;
				AttackRange.GetComponent<Image>().SetNativeSize();
				bulletSpeed.GetComponent<Image>().sprite = bulletSpeed_CN;
				bulletSpeed.GetComponent<Image>().SetNativeSize();
				AttackRange.gameObject.SetActive(value: true);
				bulletSpeed.gameObject.SetActive(value: true);
			}
			else
			{
				chamberCapacity.gameObject.SetActive(value: true);
				cartridgeCapacityTxt.gameObject.SetActive(value: true);
				changeBullet.gameObject.SetActive(value: true);
				AttackRange.gameObject.SetActive(value: true);
				bulletSpeed.gameObject.SetActive(value: true);
				// Melee hides sight distance in other languages; the English branch leaves it as
				// it was.
				sightDistance.gameObject.SetActive(value: false);
			}
			break;
		}
	}

	/// <summary>
	/// The label clamps to 0-100, adds 10, scales by 2.448 and truncates: 50 gives 60 * 2.448 =
	/// 146.88, shown "146/1000". The fill uses the unclamped value, so 50 gives 0.5.
	/// </summary>
	private void UpdatePgrs(float currCount)
	{
		prgsText.text = $"{(int)((Mathf.Clamp(currCount, 0f, 100f) + 10f) * 2.448f)}/1000";
		prgsImg.fillAmount = currCount / 100f;
	}

	private void UpdateScroll(List<int> list)
	{
		ScrollViewUtil.UpdateScrollView(list);
	}

	/// <summary>
	/// Starts one RotateWeaponNoLoop coroutine per cached model; a negative index is passed as 0.
	/// </summary>
	private void UpdateWeaponRotate(int index)
	{
		foreach (KeyValuePair<int, GameObject> item in DicWeaponModel)
		{
			if (index < 0)
			{
				gameObject.GetComponent<MonoBehaviour>().StartCoroutine(ScrollViewUtil.RotateWeaponNoLoop(Vector3.one, 0f, item.Value, 2f));
			}
			else
			{
				gameObject.GetComponent<MonoBehaviour>().StartCoroutine(ScrollViewUtil.RotateWeaponNoLoop(Vector3.one, index, item.Value, 2f));
			}
		}
	}

	/// <summary>
	/// Only a negative index resets the bar to 0; other values leave it.
	/// </summary>
	private void UpdateTitlePrgs(int index)
	{
		if (index < 0)
		{
			UpdatePgrs(0f);
		}
	}

	/// <summary>
	/// Copies this language's stat sprites into the _CN fields that UpdateTipInfo assigns.
	/// </summary>
	private void SetLanguage()
	{
		changeBullet_CN = languageInfo.ChangeBullet_CN;
		bulletSpeed_CN = languageInfo.BulletSpeed_CN;
		sightDistance_CN = languageInfo.SightDistance_CN;
		chamberCapacity_CN = languageInfo.ChamberCapacity_CN;
		AttackRange_CN = languageInfo.AttackRange_CN;
	}

	private void AddDollars(int dollars)
	{
		dollarTxt.text = AbbrConverter.convert((long)GameApp.GetInstance().GetUserState().bytecash);
		if (languageInfo.languageIndex == LanguageInfoNewVersion.CN_CurrIndex && dollarTxt.text.Length >= 3)
		{
			// Chinese text gets a comma after the third character: "12345" becomes "123,45"; fewer
			// than three characters are left as is.
			dollarTxt.text = $"{AbbrConverter.convert((long)GameApp.GetInstance().GetUserState().bytecash).Insert(3, ",")}";
		}
	}

	/// <summary>
	/// Each frame moves one icon 50 up, shows it, tweens it to endPos over 1.5 s with snapping and
	/// starts a random spin; the list repeats until PlayRewardAnim stops the coroutine.
	/// </summary>
	private IEnumerator FlyDollar(List<GameObject> mImage, Vector3 endPos)
	{
		do
		{
			foreach (GameObject item in mImage)
			{
				item.transform.localPosition = new Vector3(item.transform.localPosition.x, item.transform.localPosition.y + 50f, item.transform.localPosition.z);
				item.SetActive(value: true);
				item.transform.DOLocalMove(endPos, 1.5f, snapping: true);
				GetComponent<MonoBehaviour>().StartCoroutine(item.GetComponent<image_dispear>().rotate_Forever((Global.RotateDirection)RandomUtils.GetRandom(0, 2)));
				yield return null;
			}
		}
		while (true);
	}

	/// <summary>
	/// The loading button replaces the draw button, and OnClickAd ignores presses until StartTime
	/// ends the cooldown.
	/// </summary>
	private void OnAdCooling(float coolingTime)
	{
		IsCountDown = true;
		btnAdLoad.gameObject.SetActive(value: true);
		btnCountDown.gameObject.SetActive(value: false);
		btnAdLoad.enabled = false;
		totalTime = 0f;
		NoEnoughCoin.transform.GetChild(0).gameObject.SetActive(value: true);
		CountDown(coolingTime);
	}

	private void CountDown(float time)
	{
		GetComponent<MonoBehaviour>().StartCoroutine(StartTime());
	}

	/// <summary>
	/// totalTime grows by deltaTime/60, so it reaches 1 after about 60 seconds of frames; the draw
	/// button then returns and IsCountDown clears.
	/// </summary>
	private IEnumerator StartTime()
	{
		do
		{
			totalTime += Time.deltaTime / 60f;
			if (totalTime >= 1f)
			{
				btnAdLoad.gameObject.SetActive(value: false);
				btnCountDown.gameObject.SetActive(value: true);
				btnAdLoad.enabled = true;
				IsCountDown = false;
				break;
			}
			yield return null;
		}
		while (gameObject != null);
	}

	/// <summary>
	/// Returns the cached model for the id or builds one, then resets scale, layer and Live2D
	/// sorting (order 4 on LobbyNPC, back to front) and stores it; callers may override the order.
	/// </summary>
	private GameObject CreatModle(int weaponID)
	{
		GameObject model = null;
		model = ((DicWeaponModel.ContainsKey(weaponID) && DicWeaponModel[weaponID] != null) ? DicWeaponModel[weaponID] : WeaponUtils.CreateBattleWeapon(weaponID, false, false, false, false));
		model.SetActive(true);
		model.transform.localScale = Vector3.one;
		model.layer = LayerMask.NameToLayer("LobbyWeapon");
		DicWeaponModel[weaponID] = model;
		CubismRenderer cubismRenderer = model.GetComponent<CubismRenderer>();
		cubismRenderer.MeshRenderer.sortingOrder = 4;
		cubismRenderer.MeshRenderer.sortingLayerName = "LobbyNPC";
		CubismRenderController renderController = model.GetComponent<CubismRenderController>();
		renderController.SortingMode = CubismSortingMode.BackToFrontOrder;
		renderController.SortingOrder = 4;
		return model;
	}

	/// <summary>
	/// Refreshes the level info and turns every Cubism renderer of every cached model white.
	/// </summary>
	private void OnPurchaseSuccess(WeaponDefine currWeapon)
	{
		UpdateLevelImg(currWeapon);
		foreach (KeyValuePair<int, GameObject> item in DicWeaponModel)
		{
			CubismRenderer[] componentsInChildren = item.Value.GetComponentsInChildren<CubismRenderer>();
			foreach (CubismRenderer cubismRenderer in componentsInChildren)
			{
				cubismRenderer.Color = Color.white;
			}
		}
	}

	private void OnPurchaseClose()
	{
	}

	/// <summary>
	/// While the unlock view is open, a current-weapon model with no unlock controller and no lock
	/// container shows its unlock prefab and closes the view; a model with the controller re-inits
	/// and shows it without a text refresh.
	/// </summary>
	private void TipOfNoEnoughCoin()
	{
		StartCoroutine(_Util.DelayCallback(0f, delegate
		{
			if (IsOpenUnlockView)
			{
				if (DicWeaponModel.TryGetValue(CurrWeaponItem.WeaponId, out var value) && DicWeaponModel[CurrWeaponItem.WeaponId].GetComponent<NodeUnlockSprWpnController>() == null && DicWeaponModel[CurrWeaponItem.WeaponId].transform.Find("shop_lock_container").gameObject == null)
				{
					value.transform.Find("buchang_shop_unlock_prefab").gameObject.SetActive(value: true);
					IsOpenUnlockView = false;
				}
				else if (value.GetComponent<NodeUnlockSprWpnController>() != null)
				{
					value.GetComponent<NodeUnlockSprWpnController>().Init();
					value.GetComponent<NodeUnlockSprWpnController>().ShowView(updateText: false);
				}
			}
		}));
	}

	/// <summary>
	/// Sets ScrollView3DUtil's static drag flag and the instance's button rotation flags together;
	/// InitView turns them on and a paid draw turns them off.
	/// </summary>
	private void Scroll3DViewEnable(bool able)
	{
		ScrollView3DUtil.Dragable = able;
		ScrollView3DUtil.Inst.RotatableForBtnLeft = able;
		ScrollView3DUtil.Inst.RotatableForBtnRight = able;
	}

	/// <summary>
	/// The running FlyDollar coroutine, kept so a new reward can stop it.
	/// </summary>
	private Coroutine flyCor;

	// The drawn weapon's fragments go to the player (saved), and the progress bar counts this show's draws.
	private void addRewardWeapon()
	{
		PlayerInfo player = DataManager.Manager<PlayerManager>().GetCurPlayer();
		int fragments;
		// A missing entry leaves fragments at 0; 4 held plus 6 drawn saves 10.
		player.WeaponFragments.TryGetValue(curAdWeaponId, out fragments);
		player.WeaponFragments[curAdWeaponId] = fragments + curAdRewardCount;
		DataManager.Manager<PlayerManager>().Save();
		sumAdRewardCount += curAdRewardCount;
		UpdatePgrs(sumAdRewardCount);
	}

	private void PlayRewardAnim(string text, int count)
	{
		txtTip1.text = text;
		// A count of 30 shows "x30".
		txtTip2.text = "x" + count;
		PlayRewardAnim();
	}

	// The reward icons fly from the start to the end mark; a new reward restarts them.
	private void PlayRewardAnim()
	{
		AnimRoot.gameObject.SetActive(true);
		foreach (GameObject item in AnimItems)
		{
			// Icons return to the start mark before the new flight.
			item.transform.localPosition = AnimStartPos.localPosition;
		}
		if (flyCor != null)
		{
			StopCoroutine(flyCor);
		}
		flyCor = StartCoroutine(FlyDollar(AnimItems, AnimEndPos.localPosition));
	}

	// The carousel turned to index: the models turn with it, the progress resets before the first,
	// and the weapon now centred may offer its unlock.
	private void RotateCallback(int index)
	{
		UpdateWeaponRotate(index);
		UpdateTitlePrgs(index);
		CheckCountDown();
	}

	// A super weapon's unlock ad was watched: its unlock node hides and the panel shows it owned.
	private void onWeaponUnlock()
	{
		MainView.Instance.mWCsops[WeaponMonoB.Id].transform.Find("buchang_shop_unlock_prefab").gameObject.SetActive(false);
		OnPurchaseSuccess(Configs.GetInstance().GetWeapon(WeaponMonoB.Id));
	}

	private void OnEnable()
	{
	}

	private void OnDisable()
	{
	}
}
