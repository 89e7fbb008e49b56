/*
 * Runs the level reward panel. It draws or reads back the level's saved reward id, applies that
 * reward to the player in battle, and grants it through a receive button or a rewarded video.
 * Start calls Init to fix rewardID, then wires the video button and parents the quit view under
 * rewardBG. Update keeps the quit view shown exactly while the pause panel is. OnReceive, reached
 * from either button or from PauseOr_Start, passes the id to OnObtainsTheReward, which applies it
 * and writes 0 back so the level's reward is spent.
 */
using System;
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public partial class RewardInfoContrl : MonoBehaviour
{
	[SerializeField]
	private Image buff;

	[SerializeField]
	private Image weapon;

	[SerializeField]
	private Animation rewardAni;

	[SerializeField]
	private Transform posBuff;

	[SerializeField]
	private Transform posWeapon;

	/// <summary>
	/// The level's reward id. 0 means none, 10 and 14 to 17 are fixed buffs, and any other positive
	/// id is a key into the shotgun or rifle reward table. OnObtainsTheReward resets it to 0 after
	/// use.
	/// </summary>
	private int rewardID;

	[SerializeField]
	private Sprite buff_1;

	[SerializeField]
	private Sprite buff_2;

	[SerializeField]
	private Sprite buff_1_new;

	[SerializeField]
	private Sprite buff_2_new;

	[SerializeField]
	private ShootView view;

	[SerializeField]
	private GameObject go_bullet;

	[SerializeField]
	private GameObject go_time;

	[SerializeField]
	private GameObject go_attackRange;

	[SerializeField]
	private GameObject go_ball;

	[SerializeField]
	private Button btnAD;

	private Enum_RewardItemType Type;

	[SerializeField]
	private Transform pos_time;

	[SerializeField]
	private Transform pos_bullet;

	[SerializeField]
	private Transform pos_speedCut;

	/// <summary>
	/// Becomes true after the first weapon reward animation has been moved to the buff image's
	/// position. After that, each weapon reward first puts the animation back at the origin.
	/// </summary>
	private bool isLoadedReward;

	[SerializeField]
	private Animation getReward;

	[SerializeField]
	private Button btn_receive;

	/// <summary>
	/// Created from a prefab in Start; Update shows or hides it to follow the pause panel.
	/// </summary>
	private QuitView quitView;

	/// <summary>
	/// Read from the save under the selected difficulty key in Init, and used only in the log line
	/// after a reward is spent.
	/// </summary>
	private int currLevel;

	[SerializeField]
	private Sprite sprite_time;

	[SerializeField]
	private Sprite sprite_bullet;

	[SerializeField]
	private Sprite sprite_attackRange;

	/// <summary>
	/// Starts at 0 and becomes 1 once a table-row reward has been handled, so a later table-row id
	/// on the same object is spent without being applied.
	/// </summary>
	private float flag;

	private float t;

	private int rewardLevel;

	private Shooter shooter;

	/// <summary>
	/// Set by PauseOr_Start. If it is already true when Init runs, the reward comes from the stage
	/// draw and the quit view is told it is in a dungeon.
	/// </summary>
	private bool Pause;

	[SerializeField]
	private Image lightCircul;

	private CrosshairObject crosshairObj;

	[SerializeField]
	private Sprite crosshairCircle;

	[SerializeField]
	private Sprite crosshairPoint;

	public PauseCtrl pauseCtrl;

	public GameObject rewardBG;

	[SerializeField]
	private GameObject addTimes;

	private bool isDungon;

	private void Start()
	{
		// Init must run first, because it fixes rewardID and isDungon, and isDungon is passed to
		// the quit view below.
		this.Init();
		// The video button is looked up under the second child, replacing any serialized
		// reference. Clearing listeners first keeps a single OnClickAD handler.
		this.btnAD = base.transform.GetChild(1).GetComponentInChildren<Button>();
		this.btnAD.gameObject.SetActive(true);
        this.btnAD.onClick.RemoveAllListeners();
        this.btnAD.onClick.AddListener(new UnityEngine.Events.UnityAction(this.OnClickAD));
		this.quitView = CommonTools.GetPrefabResources<QuitView>("Prefab/UI/QuitView", "QuitView", false);
		this.quitView.transform.SetParent(this.rewardBG.transform);
		this.quitView.transform.localScale = Vector3.one;
		this.quitView.transform.localPosition = Vector3.zero;
		this.quitView.SetIsDungon(this.isDungon);
		// Shifts the pause panel's back button to x = -390 in its parent's space, keeping its y
		// and z.
		Vector3 localPosition = this.pauseCtrl.backBtn.transform.localPosition;
		localPosition.x = -390f;
		this.pauseCtrl.backBtn.transform.localPosition = localPosition;
	}

	private void Update()
	{
		// Checked every frame, so the quit view follows the pause panel without being told; a null
		// quitView is left alone.
		if (this.pauseCtrl.pauseObj.activeSelf)
		{
			if (this.quitView != null)
			{
				this.quitView.gameObject.SetActive(true);
				return;
			}
		}
		else if (this.quitView != null)
		{
			this.quitView.gameObject.SetActive(false);
		}
	}

	public void OnSettle()
	{
		// The receive button is found under the third child and shown, and its click runs
		// OnReceive.
		this.btn_receive = base.transform.GetChild(2).GetComponentInChildren<Button>();
		this.btn_receive.gameObject.SetActive(true);
        this.btn_receive.onClick.AddListener(new UnityEngine.Events.UnityAction(this.OnReceive));
	}

	private void Init()
	{
		// A value of 0 means no reward. For example, level 7 reads the key "HasReward7". A level's
		// reward is drawn when its first battle starts.
		if (!LocalSave.HasKey("HasReward" + Globe.player.info.Level.ToString()))
		{
			// The draw happens only when no saved key exists. The id and its lottery kind are
			// saved at once, so the read that follows returns the same id on every later visit.
			this.rewardID = RewardRandomInfo.GetRewardItemID(Globe.player.info.Level);
			RewardRandomInfo.SetRewardID(this.GetChangeReward(), Globe.player.info.Level, this.rewardID);
		}
		this.rewardID = LocalSave.GetInt("HasReward" + Globe.player.info.Level.ToString(), 0);
		if (this.Pause)
		{
			// Here the id comes from the stage draw, with the stage number read from the save. The
			// level's saved id is replaced in memory but left in storage.
			this.rewardID = RewardRandomInfo.GetRewardItemID_stage(LocalSave.GetInt("HasReward_stage0", 0));
			this.isDungon = true;
		}
		this.currLevel = LocalSaveOther.GetInt(LocalSave.selectedDiff, 0);
	}

	private void OnClickAD()
	{
		// Without a network no video is queued; a tip is shown over this panel instead.
		if (Application.internetReachability != NetworkReachability.NotReachable)
		{
			Action<Action<bool>> value = new Action<Action<bool>>(ApplovinSdkManger.RewardVideo);
			Action value3 = new Action(ApplovinSdkManger.ShowAdTimeOut);
			Action<bool> value4 = delegate(bool success)
			{
				if (success)
				{
					AnalysisTools.AnalysisReward(CleverTapEventName.RewardWinActivated, false);
					this.OnReceive();
				}
				else
				{
					ScreenLog.msg = "严重错误：领取奖励有问题";
				}
			};
			// The video call, the timeout handler and the result callback go into the notice queue
			// together. Only a success result grants the reward through OnReceive; a failure only
			// sets the on-screen log message.
			NoticeManager.instance.AddAMission(new MissionQueue.Mission(value, null, value3, value4));
		}
		else
		{
            Common.ShowTips(LanguageText.txt_UI_check_NetWork, transform);
		}
	}

	public void ShowRewardBulletInfo()
	{
		// Only a trial weapon is handled. It is sent as the single chosen weapon with nothing
		// removed, and then the player's weapon id is changed.
		if (GlobeVar.IsTrailWeapon(Globe.controller.playerWeaponId))
		{
			List<int> list = new List<int>();
			List<int> list2 = new List<int>();
			list2.Add(Globe.controller.playerWeaponId);
			GlobeVar.SendCmdChooseWeapons(list, list2);
			GlobeVar.ChangePlayerWeaponId();
		}
	}

	private void OnReceive()
	{
		// A zero id skips the reward, but the light circle is still hidden and the hit point
		// control is still removed.
		if (this.rewardID > 0)
		{
			this.OnObtainsTheReward();
		}
		this.lightCircul.gameObject.SetActive(false);
		HaemalPointCtrl obj = UnityEngine.Object.FindObjectOfType<HaemalPointCtrl>();
		// Destroy on a component removes only that component, not its GameObject.
		Destroy(obj);
	}

	public void PauseOr_Start(bool isPause)
	{
		// OnReceive runs before Pause changes, so it sees the previous value. Passing false shows
		// the receive button instead of spending the reward.
		if (isPause)
		{
			this.OnReceive();
		}
		this.Pause = isPause;
		if (!this.Pause)
		{
			this.OnSettle();
		}
	}

	private void OnReceiveRewardTime()
	{
		Globe.shooterController.IsBossShow(false, false);
		GameObject gameObject = UnityEngine.Object.Instantiate<GameObject>(this.go_time, Globe.player.transform);
		// The time effect is parented to the player and placed 3 units above its center offset;
		// the bullet and attack effects use the same spot.
		gameObject.transform.localPosition = new Vector3(0f, GlobeVar.GetPlayerCenterOffset().y + 3f, 0f);
	}

	// The battle's magazine holds a clip more of the weapon in hand for the rest of the battle.
	private void OnReceiveRewardBullets()
	{
		quarolio.data.PlayerInfo player = DataManager.Manager<PlayerManager>().GetCurPlayer();
		// Example: with a clip of 30 and 12 bullets left, the player ends with 42 bullets, and the
		// maximum also rises by 30.
		int clip = quarolio.DBManager.Instance.Tables.GetWeaponByid(player.weaponID).clip;
		player.battlePlayer.bullets += clip;
		player.battlePlayer.maxBullets += clip;
		FindObjectOfType<PracticeShootView>().ShowCurBullets();
		GameObject gameObject = UnityEngine.Object.Instantiate<GameObject>(this.go_bullet, Globe.player.transform);
		gameObject.transform.localPosition = new Vector3(0f, GlobeVar.GetPlayerCenterOffset().y + 3f, 0f);
	}

	// The arm hits a fifth harder for the rest of the battle.
	private void OnReceiveRewardAttackRange()
	{
		FindObjectOfType<ArmController>().AddAttackPercent(0.2f);
		GameObject gameObject = UnityEngine.Object.Instantiate<GameObject>(this.go_attackRange, Globe.player.transform);
		gameObject.transform.localPosition = new Vector3(0f, GlobeVar.GetPlayerCenterOffset().y + 3f, 0f);
	}

	private void ReplaceCrossHair()
	{
		// Nothing happens when there is no crosshair object in the scene.
		this.crosshairObj = FindObjectOfType<CrosshairObject>();
		if (this.crosshairObj != null)
		{
			UnityEngine.UI.Image component = this.crosshairObj.crosshair.GetComponent<UnityEngine.UI.Image>();
			UnityEngine.UI.Image component2 = this.crosshairObj.dot.GetComponent<UnityEngine.UI.Image>();
			component.sprite = this.crosshairCircle;
			component2.sprite = this.crosshairPoint;
			Vector3 position = Globe.player.transform.position;
			position.y += 3.2f;
			// The effect is spawned 3.2 units above the player, passed a zero scale, and parented
			// to the player so it moves with it.
			Vector3 localScale = new Vector3(0f, 0f, 0f);
			GameObject gameObject = RecordSysCtrl.Instance.InstantiateEffect(RecordSysCtrl.Instance.PreFabName, "CrossHairChange", position, localScale);
			if (gameObject != null)
			{
				gameObject.transform.SetParent(Globe.player.transform);
			}
		}
	}

	// The arm reloads half as fast again for the rest of the battle.
	private void OnReceiveRewardSpeedCut()
	{
		FindObjectOfType<ArmController>().AddReloadSpeed(0.5f);
		RecordSysCtrl.Instance.isClean = true;
	}

	public void OnObtainsTheReward()
	{
		UnityEngine.Debug.Log("OnObtainsTheReward" + this.rewardID);
		if (this.rewardID > 0)
		{
			// Ids 10 and 14 to 17 are applied directly: 10 gives time, 14 bullets, 15 attack, 16
			// swaps the crosshair and 17 gives faster reloads. All of them except 10 also record
			// an analysis event.
			if (this.rewardID == 10)
			{
				this.OnReceiveRewardTime();
			}
			else if (this.rewardID == 14)
			{
				this.OnReceiveRewardBullets();
				RewardRandomInfo.DrawTheAnalysis(RewardType.ChangeBulletRange);
			}
			else if (this.rewardID == 15)
			{
				this.OnReceiveRewardAttackRange();
				RewardRandomInfo.DrawTheAnalysis(RewardType.ChangeAttackRange);
			}
			else if (this.rewardID == 16)
			{
				this.ReplaceCrossHair();
				RewardRandomInfo.DrawTheAnalysis(RewardType.ReduceFirePeriod);
			}
			else if (this.rewardID == 17)
			{
				this.OnReceiveRewardSpeedCut();
				RewardRandomInfo.DrawTheAnalysis(RewardType.FastReload);
			}
			else
			{
                RewardInfo rewardInfo;
                // Every fifth level uses the shotgun table and the others use the rifle table, so
                // level 10 reads a shotgun row and level 7 a rifle row. The id must be a key of
                // the chosen table.
                if (Globe.player.Level % 5 == 0)
				{
					rewardInfo = RewardRandomInfo.RandomInfoShotGun[this.rewardID];
				}
				else
				{
					rewardInfo = RewardRandomInfo.RandomInfoRifle[this.rewardID];
				}
				//flag 是否此次刷新已經獲得了獎
				if (this.flag == 0f)
				{
					if (rewardInfo.RewardType == Enum_RewardItemType.weapon)
					{
						List<int> list = GlobeVar.DeserializeUnLockWeapon(LocalSave.GetString("SelectWeaponsInfo", string.Empty));
						// With five or more saved chosen weapons, the draw is recorded but no
						// weapon is given.
						if (list.Count >= 5)
						{
							UnityEngine.Debug.Log("随机到武器满了，限制调用");
							RewardRandomInfo.DrawTheAnalysis((RewardType)rewardInfo.rewardChange);
							this.flag = 1f;
						}
						else
						{
							RewardRandomInfo.DrawTheAnalysis((RewardType)rewardInfo.rewardChange);
							this.flag = 1f;
							this.OnRewardWeapon(this.rewardID);
						}
					}
					else
					{
						RewardRandomInfo.DrawTheAnalysis((RewardType)rewardInfo.rewardChange);
						this.flag = 1f;
						// The row's buff goes on the player as its kind says.
						if (rewardInfo.RewardType == Enum_RewardItemType.Bullet)
						{
							this.OnReceiveRewardBullets();
						}
						else if (rewardInfo.RewardType == Enum_RewardItemType.AttackRange)
						{
							this.OnReceiveRewardAttackRange();
						}
						else
						{
							this.OnReceiveRewardTime();
						}
						// OnRewardBuff runs after each of the three buff kinds, once the row's own
						// effect has been applied.
						this.OnRewardBuff();
					}
				}
			}
		}
		// The draw result is stored on every call, including when rewardID is 0; the level's reward
		// is used up.
		LotteryResults changeReward = this.GetChangeReward();
		// GetChangeReward runs before rewardID is cleared, so the saved lottery kind describes the
		// reward just spent while the stored id becomes 0.
		RewardRandomInfo.SetRewardID(changeReward, Globe.player.info.Level, 0);
		this.rewardID = 0;
		UnityEngine.Debug.Log(string.Concat(new object[]
		{
			"新随机类型对应ID_key: ",
			changeReward,
			"mapDifficult ID_key: ",
			this.currLevel,
			"随机ID",
			0
		}));
	}

	private void OnRewardWeapon(int weaponId)
	{
		// The animation is taken from the first child under posWeapon on every call, replacing the
		// serialized one.
		this.getReward = this.posWeapon.GetChild(0).GetComponent<Animation>();
		// The first key of the player's weapon map, when there is one, is added to the saved
		// chosen list if it is missing and is used to build the remove list sent below.
		List<int> list = new List<int>(Globe.player.WeaponInfos.Keys);
		List<int> list2 = GlobeVar.DeserializeUnLockWeapon(LocalSave.GetString("SelectWeaponsInfo", string.Empty));
		if (list.Count > 0 && !list2.Contains(list[0]))
		{
			list2.Add(list[0]);
		}
		if (list.Count >= 1)
		{
			List<int> removeList = GlobeVar.GetRemoveList(list, list[0]);
			GlobeVar.SendCmdChooseWeapons(removeList, list2);
			GlobeVar.ChangePlayerWeaponId();
		}
		else
		{
			// With no weapons, blueprint ids are drawn until at least two are chosen. A drawn id
			// is added only if it is new and the list holds at most five; the default blueprint
			// string is used when none is saved.
			do
			{
				int weaponID = GlobeVar.RandomModelCardIDsWeapon(LocalSave.GetString("selectedBlueprintIds", "0@2@4@6@8@10@11@12@14"));
				if (!list2.Contains(weaponID) && list2.Count <= 5)
				{
					list2.Add(weaponID);
				}
			}
			while (list2.Count < 2);
			// The remove list is built against the rewarded weaponId, and then that weapon is
			// announced for the health change and equipped.
			List<int> removeList2 = GlobeVar.GetRemoveList(list2, weaponId);
			GlobeVar.SendCmdChooseWeapons(removeList2, list2);
			Notice.Instance.Send(NoticeName.CallChangeHpForWeapon2, weaponId);
			Globe.player.weapon.EquipWeapon(weaponId);
		}
		if (this.isLoadedReward)
		{
			this.getReward.transform.localPosition = new Vector3(0f, 0f, 0f);
		}
		// The animation plays where it stands, then moves to the buff image's position when both
		// images are set. From then on, isLoadedReward makes each weapon reward start from the
		// origin.
		this.getReward.GetComponent<Animation>().Play("reward_Ani");
		if (this.buff != null && this.weapon != null)
		{
			this.getReward.transform.localPosition = this.buff.transform.localPosition;
			this.isLoadedReward = true;
		}
		GameObject @object = ShopPackageInfoOtherInterface.Instance.GetObject(Enum_ItemType.weapon);
		// Turning the shop weapon object off and on again reruns its disable and enable callbacks
		// before the weapon's animation loads.
		@object.SetActive(false);
		@object.SetActive(true);
		@object.GetComponent<ItemSkin>().LoadObjAnim(weaponId);
		this.OnSettle();
		AnalysisTools.LevelFailTime();
		BuildWeaponPartsCtr.instance.isInBuffInfo = true;
		// Counts weapon reward showings in the save and sends the new count with the event, so the
		// first showing sends 1.
		int num = LocalSave.GetInt("gameScene_btn", 0);
		num++;
		LocalSave.SetInt("gameScene_btn", num);
		AnalysisTools.Instance.CustomSities("show_weapons_case", new string[]
		{
			"at",
			num.ToString()
		});
	}

	// The kind of this level's reward: none, a buff (10 and 14 to 17, or a buff row) or a weapon.
	private LotteryResults GetChangeReward()
	{
		if (this.rewardID <= 0)
		{
			return LotteryResults.None;
		}
		if (this.rewardID == 10 || (this.rewardID >= 14 && this.rewardID <= 17))
		{
			return LotteryResults.RewardBuff;
		}
		Dictionary<int, RewardInfo> table = Globe.player.Level % 5 == 0 ? RewardRandomInfo.RandomInfoShotGun : RewardRandomInfo.RandomInfoRifle;
		// A missing table or id, or a row that is not a weapon, counts as a buff.
		return table != null && table.TryGetValue(this.rewardID, out RewardInfo info) && info.RewardType == Enum_RewardItemType.weapon ? LotteryResults.RewardWeapon : LotteryResults.RewardBuff;
	}

	// Shows the buff got, with its animation.
	private void OnShowBuff()
	{
		this.buff.gameObject.SetActive(true);
		this.rewardAni.Play();
	}

	private void OnRewardBuff()
	{
		UpdateBuffInfo findBuffInfo = Globe.player.playerControl.findBuffInfo;
		List<UpdateBuffInfo> peerBuffsByType = GlobeVar.GetPeerBuffsByType(findBuffInfo.type);
		// Without peer buffs nothing else runs: no analytics, no counter and no shown buff.
		if (peerBuffsByType == null)
		{
			return;
		}
		foreach (UpdateBuffInfo updateBuffInfo in peerBuffsByType)
		{
			Notice.Instance.Send(NoticeName.CallAddBuff, updateBuffInfo);
		}
		AnalysisTools.LevelFailTime();
		int num = LocalSave.GetInt("buff_change_counts", 0);
		LocalSave.SetInt("buff_change_counts", num + 1);
		// The tip appears only when the saved counter goes from 0 to 1, so once per save.
		if (num + 1 == 1)
		{
			AttributeTip attributeTip = CommonTools.GetPrefabResources<AttributeTip>("Prefab/UI/HUD/AddBuff", "AddBuff", false);
			if (attributeTip != null)
			{
				attributeTip.Init(findBuffInfo);
			}
		}
		// OnShowBuff is called by name after 0.8 seconds, so renaming it stops the buff from
		// showing.
		Invoke("OnShowBuff", 0.8f);
	}
}
