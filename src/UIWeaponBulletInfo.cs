/*
 * Shows the current weapon's clip count and controls an ammo refill button backed by a rewarded
 * video. OnWeaponChange stores the weapon, then OnCountDown and HandleProgress set the countdown
 * text and the button. While a countdown runs, Update drains the refill timer held in the
 * DataManager singleton's mRefreshWeaponData, so the timer is shared rather than per instance, and
 * at zero it refills the weapon's clip in the dictionary matching the level mode. OnClickBtnAdd
 * either falls back to DiamondBox when no small video is ready, or logs the request and submits an
 * OnBuy for 10 rounds whose callback credits the panel in ShowData.ins.fromPanel.
 */
using quarolio;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using UnityEngine;
using UnityEngine.UI;

public class UIWeaponBulletInfo : MonoBehaviour
{
	[SerializeField]
	private Button btnAdd;

	[SerializeField]
	private Text curBullets;

	[SerializeField]
	private Text countDownText;

	[SerializeField]
	private Transform mTransPoint;

	private bool isCountDown;

	private WeaponDefine mWeapon;

	[SerializeField]
	private Transform transBg;

	[SerializeField]
	private BackPackPanelView backPackView;

	[SerializeField]
	private Transform endPos;

	private void Awake()
	{
		btnAdd.onClick.Add(OnClickBtnAdd);
	}

	private void Update()
	{
		// The timer only drains while this object is active in the hierarchy and a countdown was
		// started; while inactive the stored time stays as it is.
		if (base.gameObject.activeInHierarchy && isCountDown && Singleton<DataManager>.Instance.mRefreshWeaponData.reAmmoTime > 0)
		{
			Singleton<DataManager>.Instance.mRefreshWeaponData.reAmmoTime -= Time.deltaTime;
			// A frame can overshoot, e.g. 0.4 s left and a 0.5 s frame give minus 0.1, so the time
			// is clamped back to 0 before the refill.
			if (Singleton<DataManager>.Instance.mRefreshWeaponData.reAmmoTime <= 0f)
			{
				Singleton<DataManager>.Instance.mRefreshWeaponData.reAmmoTime = 0f;
				isCountDown = false;
				btnAdd.SetActive(isActive: true);
				countDownText.gameObject.SetActive(value: false);
				WeaponDefine weaponDefine = mWeapon;
				Global.GameLevelType mLevelMode = Singleton<LocalDataManager>.Instance.mLevelMode;
				// In fightGold mode the refill goes to fightGoldBackUpWeapon, otherwise to
				// backpackWeapons; if the weapon's backpackId is not a key there, the countdown
				// still ends but no clip is refilled.
				if (mLevelMode == Global.GameLevelType.fightGold)
				{
					if (Singleton<DataManager>.Instance.fightGoldBackUpWeapon.ContainsKey(weaponDefine.backpackId))
					{
						Singleton<DataManager>.Instance.fightGoldBackUpWeapon[weaponDefine.backpackId].currentClip = weaponDefine.GetClipSize();
					}
				}
				else if (Singleton<DataManager>.Instance.backpackWeapons.ContainsKey(weaponDefine.backpackId))
				{
					Singleton<DataManager>.Instance.backpackWeapons[weaponDefine.backpackId].currentClip = weaponDefine.GetClipSize();
				}
				// This runs after the label was hidden, so the hidden label holds "0".
				countDownText.text = Mathf.RoundToInt(Singleton<DataManager>.Instance.mRefreshWeaponData.reAmmoTime).ToString();
			}
			else
			{
				countDownText.text = Mathf.RoundToInt(Singleton<DataManager>.Instance.mRefreshWeaponData.reAmmoTime).ToString();
			}
		}
	}

	public void OnWeaponChange(WeaponDefine mWeapon)
	{
		// A null weapon leaves the previous weapon and display untouched.
		if (mWeapon != null)
		{
			this.mWeapon = mWeapon;
			OnCountDown();
			// HandleProgress runs after OnCountDown, so when it calls SetBgRect the button's
			// GameObject ends in the state SetBgRect chooses.
			HandleProgress(mWeapon);
			curBullets.text = mWeapon.currentClip.ToString();
		}
	}

	private void OnCountDown()
	{
		double reAmmoTime = Singleton<DataManager>.Instance.mRefreshWeaponData.reAmmoTime;
		// No time left makes the button available; otherwise the button is hidden and Update
		// counts down the rounded seconds, e.g. 12.6 shows "13".
		if (reAmmoTime <= 0.0)
		{
			countDownText.gameObject.SetActive(value: false);
			isCountDown = false;
			btnAdd.SetActive(isActive: true);
		}
		else
		{
			isCountDown = true;
			btnAdd.SetActive(isActive: false);
			countDownText.gameObject.SetActive(value: true);
			countDownText.text = Mathf.RoundToInt((float)reAmmoTime).ToString();
		}
	}

	private void OnClickBtnAdd()
	{
		// Without a ready small video no purchase is made: DiamondBox shows its video view, and
		// its callback opens the diamond_box under mTransPoint if one was found at click time.
		if (!AppInit.Instance.mAppsFlyer.IsVideoReady(VideoType.VideoSmall))
		{
			mBox box = ((mTransPoint.Find("diamond_box") != null) ? mTransPoint.Find("diamond_box").GetComponent<mBox>() : null);
			DiamondBox.instance.displayVideoView(VideoType.VideoSmall, PanelPopType.BackpackPop, delegate
			{
				if (box != null)
				{
					box.OpenBox(ShowData.ins.fromPanel);
				}
			});
			return;
		}
		OnBuy onBuy = new OnBuy();
		switch (Singleton<LocalDataManager>.Instance.mLevelMode)
		{
		case Global.GameLevelType.fightGold:
		{
			// The packet is cleared before the log is built and again after it is read into
			// vedio_items, so that array holds only what was added in between and nothing carries
			// over to the next click.
			Singleton<JsonParser>.Instance.packet.Clear();
			JObject jObject3 = new JObject();
			jObject3.Add(new JProperty("role_level", Singleton<DataManager>.Instance.mRoleData.level.ToString()));
			jObject3.Add(new JProperty("num_him", AppInit.Instance.mAppsFlyer.GetVideoCastNumHim(VideoType.VideoSmall).ToString()));
			jObject3.Add(new JProperty("currency_type", ""));
			jObject3.Add(new JProperty("num_has", Singleton<SignData>.Instance.GetVideoTimes().ToString()));
			jObject3.Add(new JProperty("num_free", AppInit.Instance.mAppsFlyer.GetMonthVideoFreeTimes(VideoType.VideoSmall).ToString()));
			jObject3.Add(new JProperty("consumeReason_type", "fight_gold"));
			// fightGold logs both weapon dictionaries; the default branch logs only
			// backpackWeapons.
			jObject3.Add(new JProperty("backpackWeapon_new", JsonConvert.SerializeObject(Singleton<DataManager>.Instance.fightGoldBackUpWeapon)));
			jObject3.Add(new JProperty("backpackWeapon_old", JsonConvert.SerializeObject(Singleton<DataManager>.Instance.backpackWeapons)));
			JArray value = Singleton<JsonParser>.Instance.packet.toJArray();
			Singleton<JsonParser>.Instance.packet.Clear();
			jObject3.Add("vedio_items", value);
			string value2 = jObject3.ToString(Formatting.None);
			DataManager.Log(new string[3]
			{
				LogType.vedio_get.ToString(),
				"backpack",
				value2
			});
			Console.WriteLine(value2);
			onBuy.iap_name = "Freebie";
			onBuy.price = "0";
			onBuy.quantity = 10;
			onBuy.scenes = OnBuy.BUY_TYPE_ADS;
			onBuy.isSkipFailed = true;
			onBuy.isVideo = true;
			// The callback reads onBuy.quantity when it runs, not necessarily the 10 assigned
			// above, so a lower value set on this object before the callback changes what is
			// credited.
			onBuy.payCallback += delegate
			{
				MonoBehaviour.print("看完广告固定获得10发弹药");
				if (ShowData.ins.fromPanel is GiveReward)
				{
					GiveReward giveReward2 = ShowData.ins.fromPanel as GiveReward;
					giveReward2.GetBulletBoxData().videoAmount += onBuy.quantity;
					BackPackPopBox backpackPopBox4 = ShowData.ins.fromPanel as BackPackPopBox;
					backpackPopBox4.GetVideoCastData().vedio_times += onBuy.quantity;
					DataManager.Log(new string[3]
					{
						LogType.modify_bullect_res.ToString(),
						onBuy.quantity.ToString(),
						"fightgold_box_43"
					});
					DataManager.Log(new string[3]
					{
						LogType.modify_gun_advert_bullet_num.ToString(),
						"fightgold_box_43",
						onBuy.quantity.ToString()
					});
					giveReward2.ammoNumber += onBuy.quantity;
					// Tops the award up to 10: with quantity 6 the weapon's bullet_val and
					// ammoNumber each get 4 more, for 10 in all.
					if (onBuy.quantity < 10)
					{
						weapon weapon = giveReward2.Findweapon();
						weapon.bullet_val += 10 - onBuy.quantity;
						DataManager.Log(new string[3]
						{
							LogType.modify_bullect_res.ToString(),
							(10 - onBuy.quantity).ToString(),
							"fightgold_box_43_noCastCompensate"
						});
						DataManager.Log(new string[3]
						{
							LogType.modify_gun_advert_bullet_num.ToString(),
							"fightgold_box_43_noCastCompensate",
							(10 - onBuy.quantity).ToString()
						});
						giveReward2.ammoNumber += 10 - onBuy.quantity;
					}
				}
				else if (ShowData.ins.fromPanel is BackPackPopBox)
				{
					BackPackPopBox backpackPopBox5 = ShowData.ins.fromPanel as BackPackPopBox;
					backpackPopBox5.GetVideoCastData().vedio_times += onBuy.quantity;
					weapon weaponSafely4 = Singleton<DataManager>.Instance.GetWeaponSafely(Singleton<WeaponManager>.Instance.curWeapon.backpackId);
					// The current weapon's bullet_val is copied into its fightGoldBackUpWeapon
					// entry and the quantity is added, e.g. 5 rounds plus 10 gives 15.
					Singleton<DataManager>.Instance.GetWeaponSafely(Singleton<DataManager>.Instance.fightGoldBackUpWeapon, Singleton<WeaponManager>.Instance.curWeapon.backpackId).bullet_val = weaponSafely4.bullet_val;
					Singleton<DataManager>.Instance.GetWeaponSafely(Singleton<DataManager>.Instance.fightGoldBackUpWeapon, Singleton<WeaponManager>.Instance.curWeapon.backpackId).bullet_val += onBuy.quantity;
					DataManager.Log(new string[3]
					{
						LogType.modify_bullect_res.ToString(),
						onBuy.quantity.ToString(),
						"fightgold_backpackpop"
					});
					DataManager.Log(new string[3]
					{
						LogType.modify_gun_advert_bullet_num.ToString(),
						"fightgold_backpackpop",
						onBuy.quantity.ToString()
					});
				}
			};
			// On failure only a log line is written; no ammo or counters change.
			onBuy.payfailCallback += delegate
			{
				Debug.Log("看完广告没有得到奖励");
			};
			Singleton<OnBuy>.Instance.BuyThingsForProps(onBuy);
			break;
		}
		// Same flow as fightGold, but the reason is backpack_other, the logs carry backpack tags
		// and the BackPackPopBox branch credits backpackWeapons.
		default:
		{
			Singleton<JsonParser>.Instance.packet.Clear();
			JObject jObject = new JObject();
			jObject.Add(new JProperty("role_level", Singleton<DataManager>.Instance.mRoleData.level.ToString()));
			jObject.Add(new JProperty("num_him", AppInit.Instance.mAppsFlyer.GetVideoCastNumHim(VideoType.VideoSmall).ToString()));
			jObject.Add(new JProperty("currency_type", ""));
			jObject.Add(new JProperty("num_has", Singleton<SignData>.Instance.GetVideoTimes().ToString()));
			jObject.Add(new JProperty("num_free", AppInit.Instance.mAppsFlyer.GetMonthVideoFreeTimes(VideoType.VideoSmall).ToString()));
			jObject.Add(new JProperty("consumeReason_type", "backpack_other"));
			jObject.Add(new JProperty("backpackWeapon_old", JsonConvert.SerializeObject(Singleton<DataManager>.Instance.backpackWeapons)));
			JArray value3 = Singleton<JsonParser>.Instance.packet.toJArray();
			Singleton<JsonParser>.Instance.packet.Clear();
			jObject.Add("vedio_items", value3);
			string value4 = jObject.ToString(Formatting.None);
			DataManager.Log(new string[3]
			{
				LogType.vedio_get.ToString(),
				"backpack",
				value4
			});
			Console.WriteLine(value4);
			onBuy.iap_name = "Freebie";
			onBuy.price = "0";
			onBuy.quantity = 10;
			onBuy.scenes = OnBuy.BUY_TYPE_ADS;
			onBuy.isSkipFailed = true;
			onBuy.isVideo = true;
			onBuy.payCallback += delegate
			{
				MonoBehaviour.print("看完广告固定获得10发弹药");
				if (ShowData.ins.fromPanel is GiveReward)
				{
					GiveReward giveReward = ShowData.ins.fromPanel as GiveReward;
					giveReward.GetBulletBoxData().videoAmount += onBuy.quantity;
					BackPackPopBox backpackPopBox = ShowData.ins.fromPanel as BackPackPopBox;
					backpackPopBox.GetVideoCastData().vedio_times += onBuy.quantity;
					DataManager.Log(new string[3]
					{
						LogType.modify_bullect_res.ToString(),
						onBuy.quantity.ToString(),
						"backpack_box_43"
					});
					DataManager.Log(new string[3]
					{
						LogType.modify_gun_advert_bullet_num.ToString(),
						"backpack_box_43",
						onBuy.quantity.ToString()
					});
					giveReward.ammoNumber += onBuy.quantity;
					if (onBuy.quantity < 10)
					{
						weapon weapon2 = giveReward.Findweapon();
						weapon2.bullet_val += 10 - onBuy.quantity;
						DataManager.Log(new string[3]
						{
							LogType.modify_bullect_res.ToString(),
							(10 - onBuy.quantity).ToString(),
							"backpack_box_43_noCastCompensate"
						});
						DataManager.Log(new string[3]
						{
							LogType.modify_gun_advert_bullet_num.ToString(),
							"backpack_box_43_noCastCompensate",
							(10 - onBuy.quantity).ToString()
						});
						giveReward.ammoNumber += 10 - onBuy.quantity;
					}
				}
				else if (ShowData.ins.fromPanel is BackPackPopBox)
				{
					BackPackPopBox backpackPopBox2 = ShowData.ins.fromPanel as BackPackPopBox;
					backpackPopBox2.GetVideoCastData().vedio_times += onBuy.quantity;
					weapon weaponSafely = Singleton<DataManager>.Instance.GetWeaponSafely(Singleton<WeaponManager>.Instance.curWeapon.backpackId);
					weapon weaponSafely2 = Singleton<DataManager>.Instance.GetWeaponSafely(Singleton<DataManager>.Instance.backpackWeapons, Singleton<WeaponManager>.Instance.curWeapon.backpackId);
					weaponSafely2.bullet_val = weaponSafely.bullet_val;
					weaponSafely2.bullet_val += onBuy.quantity;
					// The updated entry is written back under the current weapon's backpackId.
					Singleton<DataManager>.Instance.backpackWeapons[Singleton<WeaponManager>.Instance.curWeapon.backpackId] = weaponSafely2;
					DataManager.Log(new string[3]
					{
						LogType.modify_bullect_res.ToString(),
						onBuy.quantity.ToString(),
						"backpack_backpackpop"
					});
					DataManager.Log(new string[3]
					{
						LogType.modify_gun_advert_bullet_num.ToString(),
						"backpack_backpackpop",
						onBuy.quantity.ToString()
					});
				}
			};
			onBuy.payfailCallback += delegate
			{
				Debug.Log("看完广告没有得到奖励");
			};
			Singleton<OnBuy>.Instance.BuyThingsForProps(onBuy);
			break;
		}
		}
	}

	/// <summary>
	/// Sets the add button from how full the clip is between GetBulletMin and GetMaxAmmo. Example:
	/// min 10 and max 50 give a range of 40 and thresholds of 20, 30 and 40, so clips from 0 to 39
	/// show the button.
	/// </summary>
	private void HandleProgress(WeaponDefine mWeapon)
	{
		int bulletMin = mWeapon.GetBulletMin();
		int num = mWeapon.GetMaxAmmo() - bulletMin;
		// A range of zero, when GetMaxAmmo equals GetBulletMin, counts as full and hides the
		// button.
		if (num == 0)
		{
			SetBgRect(isFull: true);
			return;
		}
		int num2 = Mathf.FloorToInt((float)num * 0.25f);
		int num3 = Mathf.FloorToInt((float)num * 0.5f);
		int num4 = Mathf.FloorToInt((float)num * 0.75f);
		// An empty clip shows the button. Clips at or above bulletMin plus 75% of the range make
		// no call, so the button keeps its previous state.
		if (mWeapon.currentClip == 0)
		{
			SetBgRect(isFull: false);
		}
		else if (mWeapon.currentClip < bulletMin + num4 && mWeapon.currentClip >= bulletMin + num3)
		{
			SetBgRect(isFull: false);
		}
		else if (mWeapon.currentClip < bulletMin + num3 && mWeapon.currentClip >= bulletMin + num2)
		{
			SetBgRect(isFull: false);
		}
		else if (mWeapon.currentClip < bulletMin + num2 && mWeapon.currentClip >= 1)
		{
			SetBgRect(isFull: false);
		}
	}

	/// <summary>
	/// Hides the button when full; its video child shows only when a small video is ready, and each
	/// call logs a show_backpack_add or show_backpack_full event with the cast id of the current
	/// panel.
	/// </summary>
	private void SetBgRect(bool isFull)
	{
		btnAdd.gameObject.SetActive(!isFull);
		if (AppInit.Instance.mAppsFlyer.IsVideoReady(VideoType.VideoSmall))
		{
			btnAdd.transform.Find("video").gameObject.SetActive(true);
		}
		else
		{
			btnAdd.transform.Find("video").gameObject.SetActive(false);
		}
		DataManager.Log(new string[3]
		{
			(!isFull) ? LogType.show_backpack_add.ToString() : LogType.show_backpack_full.ToString(),
			"backpack",
			Singleton<LocalDataManager>.Instance.GetCastId(ShowData.ins.fromPanel)
		});
	}
}
