using System;
using VELVEREN.Data;
using AW.Game;
using System.Linq;
using AW.Game.Gui;
using DG.Tweening;
using BestHTTP.JSON;
using Sfs2X.Entities.Data;
using Facebook.Unity;
using VELVEREN.Data.Protobuf;
using AW.Game.Util;
using AW.IOS;
using quarolio;
using ProtoBuf;
using StargateSDK;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using AW.Extend;

/// <summary>
/// Practice-mode shooting view. Reacts to AccountModule conditions registered under "NORMAL_GAME"
/// and drives shooter, monsterMgr and playerPro through the rounds of the level's rooms.
/// </summary>
public class PracticeShootView : BaseShootView
{
	public CrosshairsMonitor crosshair;

	[SerializeField]
	private Text remainBullets;

	public AwardRoomManager awardManager;

	private bool canShakeCamera;

	private int timer;

	[SerializeField]
	private Animation attackedAni;

	[SerializeField]
	private Button btn_Pause;

	[SerializeField]
	private Button btn_changeMagazine;

	[SerializeField]
	private Animation mainAnimation;

	[SerializeField]
	private Image mask;

	[SerializeField]
	private Image magazineClipImg;

	[SerializeField]
	private Animation clipAnimation;

	private PausePanelManager pausePanelMgr;

	public ItemBuffTips tips;

	public GameObject levelBg;

	private float mChangeRoundTime = 0.25f;

	private float mRoundDeltaTime;

	private float mFireAnimLength;

	private float mFireAnimDeltaTime;

	private bool mCheckFireAnim;

	private bool mIsMatching;

	private bool mChangingRoom;

	public Animation bossComeAni;

    
    public AudioClip playerHitSound;
    public AudioClip playerDeadSound;
    public AudioClip playerWinSound;
    public AudioClip enterAwardRoomSound;
    public AudioClip playerWalkSound;
    public AudioClip bossComeSound;

	[SerializeField]
	private Text levelText;
	[SerializeField]
	private Button btn_fire;
	public const float checkMonsterCountInterval = 5f;
	private float mCheckMonsterCountDeltaTime;
	private int mKillCount;
	public PlayerHpBarCtrl playHp;

	[SerializeField]
	private HeadShotCtrl headShotCtrl;

	public GameObject pawPrint;
	public const string btnName = "btnChange";

	// Set by the pause panel while paused; the don't-aim button is switched off with the joysticks.
	public bool isPause;
	public Button btnDontAim;

	// The relive offer (an inactive template) shown when the player dies.
	public ReliveAdController reliveAd;

	private void Awake()
	{
        isPause=false;
		// The pause panel is created first so that OnClickPause always has a panel to open.
		this.pausePanelMgr = this.CreatPausePanel();
		// The practice scene bundle is used only when the base class left the name empty.
		if (string.IsNullOrEmpty(base.ab_sceneFileName))
		{
			base.ab_sceneFileName = "PracticeScene.unity3d";
		}
		LuaClient.CallFunction("GlobalLuaHandler.CloseAllPanel", new object[0]);
		this.canShakeCamera = PlayerPrefsSetting.getCanShakeScreen();
		this.btn_Pause.onClick.AddListener(new UnityAction(this.OnClickPause));
		this.btn_changeMagazine.onClick.AddListener(new UnityAction(this.OnChangeMagazine));
		AppEntry.Instance.AccountModule.addEvent(DataUpdateConst.kEventCondition.获取成功_开始新游戏.ToString(), "NORMAL_GAME", delegate
		{
			if (this.monsterMgr != null)
			{
				this.monsterMgr.enabled = false;
			}
			if (ThousandScoreArea.isNeedShow(this.challengeCfg.ID))
			{
				ThousandScoreArea.DestroyFromGame();
			}
			this.InitFireAnimLength();
		});
		AppEntry.Instance.AccountModule.addEvent(DataUpdateConst.kEventCondition.获取成功_上次游戏中断场景.ToString(), "NORMAL_GAME", delegate
		{
			if (this.monsterMgr != null)
			{
				this.monsterMgr.enabled = false;
			}
			this.InitFireAnimLength();
		});
		AppEntry.Instance.AccountModule.addEvent(DataUpdateConst.kEventCondition.场景切磋_结束.ToString(), "NORMAL_GAME", delegate
		{
			if (this == null)
			{
				Debug.LogError("this is null and to start ");
			}
			if (this.playerPro == null)
			{
				Debug.LogError("playerPro is null and to start ");
			}
			if (this.monsterMgr == null)
			{
				Debug.LogError("monsterMgr is null and to start ");
			}
			// The state is reset and the system mask closed only when both playerPro and
			// monsterMgr exist. Otherwise only the errors above are logged.
			if (this.playerPro != null && this.monsterMgr != null)
			{
				this.playerPro.ResetState(true);
				AppEntry.Instance.AccountModule.ExecuteCondition(DataUpdateConst.kEventCondition.场景初始化_开始新回合.ToString(), "NORMAL_GAME");
				AppEntry.Instance.AccountModule.ExecuteCondition(DataUpdateConst.kEventCondition.场景初始化_开始新回合2.ToString(), "NORMAL_GAME");
				GuiSystem.CloseSystemMask();
			}
		});
		AppEntry.Instance.AccountModule.addEvent(DataUpdateConst.kEventCondition.场景切磋_开始.ToString(), "NORMAL_GAME", delegate
		{
			DataUpdateConst.PracticeStartStruct practiceStartStruct = AppEntry.Instance.AccountModule.params_ as DataUpdateConst.PracticeStartStruct;
			// params_ is skipped unless it is a PracticeStartStruct, but the system mask still
			// opens below.
			if (practiceStartStruct != null)
			{
				this.InitPlayerPro(practiceStartStruct.hp, practiceStartStruct.bullet);
				this.monsterMgr.RebuildScheme(practiceStartStruct.schemeID);
				// Monsters and shooter stay disabled here. OnCheckFireAnimUpdate re-enables
				// monsters and OnShootReady re-enables the shooter.
				this.monsterMgr.enabled = false;
				ShootStatics.SetScoreZero();
				this.shooter.shootInputEnabled = true;
				this.shooter.enabled = false;
				this.crosshair.transform.localPosition = Vector3.zero;
				this.monsterMgr.setPlayer(this.playerPro);
				this.InitFireAnimLength();
			}
			GuiSystem.OpenSystemMask(GuiSystem.CreateSystemMask(0.5f), 0.3f);
		});
		AppEntry.Instance.BuffModule.AddBuffListener(DataUpdateConst.kBuffCondition.直接获得道具_回合开始.ToString(), "NORMAL_GAME", delegate(int itemID)
		{
			this.OnAddPlayerBuff(itemID);
		});
	}

	private void Start()
	{
		if(Local.Open)
		   this.btn_fire.GetComponentInChildren<Text>().text = Local.GetText("btn_fire");
		
		this.btn_fire.onClick.AddListener(delegate()
		{
			 this.OnFireBtnPress(); 
		});
		// The practice plays the level being played, with its challenge (else the first) and that
		// challenge's field; it loads before the state machine starts, which runs after Awake, so the "NORMAL_GAME"
		// listeners are already registered.
		TableData tables = DBManager.Instance.Tables;
		ChallengeDataDefine challenge = tables.ChallengeData.Find(c => c.level == LevelSys.Instance().CurLevel) ?? tables.ChallengeData[0];
		FieldDataDefine field = tables.GetFieldDataByID(challenge.FieldID);
		this.StartLoad(this.SetCrossHair, challenge, field, tables.GetFieldShapeDataByID(field.FieldShapeID));
		this._fsm.StartStateMachine(DataUpdateConst.kStateConditionType.NORMAL_GAME);
		this.levelText.text = Convert.ToString(base.getCurrentRound()) + "/" + Convert.ToString(base.getMaxRound());
		// The mask starts fully transparent, and TransitionFx tweens its alpha from there.
		this.mask.color = new Color(0f, 0f, 0f, 0f);
		this.levelBg.SetActive(false);
	}

	private void OnDestroy()
	{
		// The aim handler is unsubscribed, and the tick tasks are removed from the default tick
		// machine, or from "NORMAL" if there is no default. The arrows go with the battle's scene.
		this.shooter.OnAimStatusChanged -= this.OnShooterAimStatusChanged;
		base.OnDestroy();
		ArrowManager.clearInstance();
		TickMachine instance = TickMachineManager.GetDefaultTM();
		if (instance == null)
		{
			instance = TickMachineManager.GetInstance("NORMAL");
		}
		if (instance != null)
		{
			instance.RemoveTickTask(this.shooter);
			instance.RemoveTickTask(this.playHp as ITickableObject);
			instance.RemoveTickTask(this.playerPro);
		}
	}

    public void SetCrossHair()
    {
     
        crosshair.isShowMonsterImg = false;
        crosshair.SetCrossHair(1f);
    }
	public void OnPlayerBeAttack(int damage, bool isZombie)
	{
        // Camera shake is armed only while not paused. Each hit restarts the 30-frame countdown
        // that Update consumes.
        if(!isPause)  canShakeCamera = true;
		timer = 30;
		playerPro.incHP(-damage);
		playHp.PlayerHPChange(damage);
		base.DecreasePureEnemy(1);
		// The sound and animation play only for zombie hits. The animation is rewound so repeated
		// hits replay it from the start.
		if (isZombie && this.mainRoot != null)
		{
            mainRoot.GetComponent<AudioSource>().PlayOneShot(playerHitSound);
            
			this.attackedAni.Stop();
			this.attackedAni.Rewind();
			this.attackedAni.Play();
		}
	}

	public void PlayerRealDead()
	{
        this.OnCheckMatchend();
	}

	public void PlayerRelive()
	{
		Debug.LogError("=============PlayerRelive==============");
        isPause = false;
        Time.timeScale = 1;
		playerPro.PlayerRelive();
		playHp.PlayerRelive();
        shooter.enabled = true;
        mainRoot.GetComponent<AudioSource>().PlayOneShot(enterAwardRoomSound);
		base.InitMonster();
	}

	private void OnCheckFireAnimUpdate()
	{
		mCheckFireAnim = false;
		monsterMgr.enabled = true;
		ShowCurBullets();
	}

	private void Update()
	{
		// The check uses > while accumulation below uses <=. Accumulation stops once the length is
		// passed, and the check fires once because mCheckFireAnim is cleared.
		if (this.mCheckFireAnim && this.mFireAnimDeltaTime > this.mFireAnimLength)
		{
			this.OnCheckFireAnimUpdate();
		}
		if (this.mFireAnimDeltaTime <= this.mFireAnimLength)
		{
			// This runs before the pause return, but OnClickPause sets timeScale to 0, so
			// deltaTime adds nothing while paused.
			this.mFireAnimDeltaTime += Time.deltaTime;
		}
        if (isPause) return;
		// The magazine can be changed once the view's first moments (mChangeRoundTime) are over.
		mChangeRoundTime -= Time.deltaTime;
		// Each enemy killed is one fewer in the round; a round cleared leads on to the next once the
		// last hit taken is felt (timer at 0) and the player still stands.
		DecreasePureEnemy(mMediator.killCount - mKillCount);
		mKillCount = mMediator.killCount;
		if (gameResult.isAllMonsterClearFlag && !mChangingRoom && timer == 0 && !playerPro.isDead())
		{
			OnRoundCleared();
		}
		// Every checkMonsterCountInterval seconds, few monsters in the scene let the next one loose.
		mCheckMonsterCountDeltaTime += Time.deltaTime;
		if (mCheckMonsterCountDeltaTime >= checkMonsterCountInterval)
		{
			mCheckMonsterCountDeltaTime = 0f;
			if (CheckSceneMonsterCount())
			{
				MonsterAutoActive();
			}
		}
		// timer counts unpaused frames. For example, 30 frames at 60 fps is half a second of
		// incHP(1) per frame.
		if (timer > 0)
		{
            
            timer--;
            playerPro.incHP(1);
            ShowCurHp();
            // Only when the countdown ends are single-mode bullets charged; death is checked each
            // frame of it, so strikes closer together than the countdown still end the fight.
            // Death stops the world and hides fire input before the match-end check.
            if (timer == 0)
            {
                if (shooter.isSingleMode)
                {
                    if (playerPro.CostBullet(bulletCostCount))
                    {
                        ShowCurBullets();
                    }
                }
            }
            if (playerPro.isDead())
            {
                BallWorld.GetSingleton().stopWorld();
                FireInputCtrl.GetSingleton().Hide();
                PlayerRealDead();
            }
        }
	}

	private bool CheckSceneMonsterCount()
	{
		int active_MonsterCount = this.monsterMgr.getActive_MonsterCount();
        // With fewer than 2 active monsters the paw print is shown. The method returns true only
        // if pawPrint exists.
        if (active_MonsterCount < 2 && null != pawPrint)
        {
            pawPrint.SetActive(true);
            return true;
        }
		return false;
	}

	public void OnModifyShootSpeed(float rate)
	{
		// Extra progress is added only while a fire-anim check is running and has started. For
		// example, rate 1 doubles that frame's progress.
		if (this.mCheckFireAnim && this.mFireAnimDeltaTime > 0f)
		{
			this.mFireAnimDeltaTime += Time.deltaTime * rate;
		}
	}

	// The fire-anim check starts over; it lasts one shot at the player's attack speed (the delay
	// of NewRoundStart).
	public void InitFireAnimLength()
	{
		mFireAnimDeltaTime = 0f;
		mFireAnimLength = bulletCostCount * 0.2f / (playerPro.baseAtkCoolDown / 1.2f);
	}

	private void Init()
	{
		audioscource = base.GetComponent<AudioSource>();
		if (audioscource == null)
		{
            return;
		}
		audioscource.playOnAwake = false;
	}

	protected override void loadUI(ChallengeDataDefine challengeCfg)
	{
		ShowCurHp();
		awardManager.InitRoomList();
	}

	public override void StartLoad(Action finished, ChallengeDataDefine challengeCfg, FieldDataDefine fieldCfg, FieldShapeDataDefine fieldShapeCfg)
	{
		AdjuestHelper.Instance.LogLevelStart(challengeCfg.ID);
		base.StartLoad(delegate
		{
			// The caller's callback runs before the level background and monster setup. Monsters
			// are disabled whatever the spawn state.
			finished();
			mMediator.onPlayerBeAttack = OnPlayerBeAttack;
			loadLevelBg(_path);
			if (!targetSpawnMgr.isNormalInit())
			{
				monsterMgr.init(target, shooter.transform, monsterBornList);
				monsterMgr.init(base.getCurrentRound());
			}
			monsterMgr.enabled = false;
			InitHeadList();
			monsterMgr.repeatSchemesScenesChangeScheme();
		}, challengeCfg, fieldCfg, fieldShapeCfg);
	}

	protected override void LoadScene(string ab_SceneFileName, FieldDataDefine fieldCfg, FieldShapeDataDefine fieldShapeCfg)
	{
        Debug.LogError("LoadScene#############");
		ShootStatics.RefreshMagicForbit();
		shooter.init(this, ball, target, mainCamera);
		shooter.SetPlayer(GameType.TargetPractice, DataManager.Manager<PlayerManager>().GetCurPlayer(), fieldMgr, this, null);
        shooter.arrowSpawnPoint = mainRoot.transform.Find("ball/Arrow_Point");
        Transform ct = mainRoot.transform.Find("Camera_ctrl/Camera_Point");
        // Falls back to ball/Camera_Point. Every child is appended to cameraPointList in child
        // order.
        if (null == ct)
        {
            ct = mainRoot.transform.Find("ball/Camera_Point");
        }
        Debug.LogError("_点=" + ct);
        for (int i = 0; i < ct.childCount; i++)
        {
            shooter.cameraPointList.Add(ct.GetChild(i));
            Debug.LogError("!!!shooter.cameraPointList=" + ct.GetChild(i).name);
        }
		fieldMgr.init(ab_SceneFileName, fieldCfg, fieldShapeCfg, mainRoot.transform, mainCamera, shooter);
		targetSpawnMgr.init(base.getCurrentRound(), shooter);
		monsterMgr.init(target, shooter.transform, monsterBornList, true);
		playerPro.Restart(true);
		playerPro.SetLifeCountChangedAction(delegate(int life)
		{
			if (this.aftercareMgr != null)
			{
				this.aftercareMgr.UpdateLife(life);
			}
		});
	}

	private void OnShootReady()
	{
		enableInput = true;
		tick();
		mChangingRoom = false;
		monsterMgr.enabled = false;
		// Fire animations still needed = reserve bullets minus active targets, clamped at 0. For
		// example, 10 reserve and 3 targets gives 7.
		int num = ReserveBulletsService.getCurrNum() - targetSpawnMgr.activeTargetCount();
		num = Mathf.Max(num, 0);
		// With nothing to animate, the fire-anim check finishes at once, which enables monsters.
		if (num <= 0)
		{
			playerPro.fireAnimNeedTimes = 0;
			OnCheckFireAnimUpdate();
		}
		else
		{
			playerPro.fireAnimNeedTimes = num;
			ShootStatics.BROWING_CD = Time.time + 1f;
			ShootStatics.BROWING = true;
			mCheckFireAnim = true;
            if(AppEntry.Instance != null
                && AppEntry.Instance.LauncherModule != null
                && AppEntry.Instance.LauncherModule.data != null
                && AppEntry.Instance.LauncherModule.data.game != null) {
				var tight = AppEntry.Instance.LauncherModule.data.game.tightness;
				var tmp = AppEntry.Instance.LauncherModule.data.game.tightnessChance;
				
                // tightnessChance is compared against a roll from getRandomInt(0, 100), so it acts
                // as a percentage chance to unleash.
                if(UnityEngine.Random.Range(0, 100) < tmp) {
		   			Debug.Log("to realtight.........");
		   			monsterMgr.unleash(tight);
		   }
            }
            else {
                Debug.Log(string.Concat("AppEntry.Instance.LauncherModule.data.game exist = ", 
                    (AppEntry.Instance != null),
                    "LauncherModule", (AppEntry.Instance != null && AppEntry.Instance.LauncherModule != null),
                    "data", (AppEntry.Instance != null && AppEntry.Instance.LauncherModule != null && AppEntry.Instance.LauncherModule.data != null),
                    "game", (AppEntry.Instance != null && AppEntry.Instance.LauncherModule != null && AppEntry.Instance.LauncherModule.data != null && AppEntry.Instance.LauncherModule.data.game != null)));
                
            }
		   // Monsters are enabled whether or not launcher data was present.
		   monsterMgr.enabled = true;
		}
        shooter.enabled = true;
		ShootStatics.SetCriticalTimes(false);
	}

	protected override void RegisterUI()
	{
		uiTasks.OnStart += delegate(UITask task)
		{
			string uitask_name = task.GetUITaskName();
            if(uitask_name == "MagzinesSkinUITask") {
		   		LuaClient.CallFunction("GlobalLuaHandler.OpenBattleItemsPanel", new object[0]);
		   	} else if(uitask_name == "ShootSuccessUITask") {
		   		AW.Statistics.kShootSuccessDisplay.Report();
		   	} else if(uitask_name == "GameOverUITask") {
		   		// The game-over panel shows the battle's result on the screen it holds.
		   		PlayerShootParam param = (PlayerShootParam)task.param;
		   		foreach (PraBattleResultPanel result in task.panel.GetComponentsInChildren<PraBattleResultPanel>())
		   			result.showWinOrLose(param);
		   		foreach (BattleResultPanel result in task.panel.GetComponentsInChildren<BattleResultPanel>())
		   			result.ShowWinOrLose(param, null);
		   	}
        };
	}

	private bool ForceQuitWork()
	{
        return false;
	}
 
	protected override void RoundStart()
	{
		GuiSystem.OpenSystemMask(GuiSystem.CreateSystemMask(0.5f), 0.5f);
		playerPro.RoundStart();
		// The base round start runs before OnShootReady re-enables input and the shooter.
		base.RoundStart();
        Debug.LogError("OnShootReady");
        OnShootReady();
	}
 
	public override void NewRoundStart()
	{
        Debug.LogError("NewRoundStart");
		ShootStatics.SetScoreZero();
       
        // Delay = bulletCostCount * 0.2 / (baseAtkCoolDown / 1.2). For example, cost 3 and
        // cooldown 0.6 give 0.6 / 0.5 = 1.2 s.
        float f = bulletCostCount * 0.2f;
        
        float rate = 0f;
        if(playerPro != null) {
            rate = playerPro.baseAtkCoolDown / 1.2f;
        }
                 
        LeanTween.delayedCall(f / rate, delegate
		{
			// OnShootReady runs only if the bullets could be paid.
			if (this.playerPro.CostBullet(this.bulletCostCount))
			{
				this.ShowCurBullets();
                this.OnShootReady();
			}
		});
	}

	private void ShootFinished()
	{
        Debug.LogError("!ShootFinished!ShootStatics.SetScoreZero();");
		// The battle's numbers for its result: won when every enemy is down and the player stands.
		PlayerShootParam param = PlayerShootParam.create();
		param.win = gameResult.isAllMonsterClearFlag && !playerPro.isDead();
		param.currlevel = State.level;
		param.cur_round = GameSys.Instance.CurOrder;
		// The best round: the highest level the player has passed.
		param.highest = VELVEREN.Data.PlayerProxy.Instance.maxlevel;
		param.residueHp = playerPro.hp;
		param.killEnemeys = mMediator.killCount;
		param.score = (int)ShootStatics.Score;
		ShootStatics.SetScoreZero();
		// The clear-edition achievement counts only when all monsters were cleared.
		if (gameResult.isAllMonsterClearFlag)
		{
			AchievementsProxy.UpdateNumTask("ClearEdition", 1);
		}
		// The level's end goes to the analytics and to the ads' battle-end timing.
		AdjuestHelper.Instance.LogLevelEnd(challengeCfg.ID, param.win ? AdjuestHelper.LevelResult.success : AdjuestHelper.LevelResult.failure);
		Messenger.Broadcast(MessengerEvents.ON_BATTLE_END_AD, challengeCfg.ID);
		// A dungeon cell's fight ends in the dungeon's settlement that its scene holds, with the
		// battle's own result.
		DungonSettlePanel dungonSettle = FindObjectOfType<DungonSettlePanel>();
		if (dungonSettle != null)
		{
			dungonSettle.OnDungonSettle(DataManager.Manager<PlayerManager>().GetCurPlayer(), param.win, null);
			return;
		}
		// A won level is passed: the player's progress goes on to it, saved.
		VELVEREN.Data.PlayerProxy proxy = VELVEREN.Data.PlayerProxy.Instance;
		if (param.win && param.currlevel > proxy.maxlevel)
		{
			proxy.maxlevel = param.currlevel;
			proxy.asyncSave(null);
		}
		// The game-over task is queued only from TryShowTH's callback.
		th.TryShowTH(delegate
		{
			uiTasks.TryAddUITask("GameOverUITask", param);
			uiTasks.Start();
		});
	}

	protected override void OnFillBulletsEnd()
	{
		ShowCurBullets();
	}

	public void OnRoundChanged()
	{
		// Input stays off until OnShootReady turns it back on.
		enableInput = false;
		this.roundAni.transform.position = new Vector3(0f, 3f, 0f);
		mRoundDeltaTime = -1f;
		this.roundText.text = "ROUND\n " + currentRound.ToString() + "/" + getMaxRound();
		this.levelText.text = currentRound + "/" + getMaxRound();
		this.roundAni.Play();
        if(challengeCfg != null
            && getCurrentRound() != null)
		Debug.LogError(
			string.Concat(new string[]
		{
			(getCurrentRound() - 1).ToString(),
			"=====",
			getCurrentRound().ToString(),
			" ===CID=",
			challengeCfg.ID.ToString(),
			" CurRoundCfg =",
			CurRoundCfg.RoundID.ToString()
		}));
	}

	public bool ManualChangeClip()
	{
		// Refused until mChangeRoundTime is at or below zero, and also during a scene transition
		// or a room change.
		if (this.mChangeRoundTime <= 0f)
		{
			if (SceneTs() > 0 || mChangingRoom)
			{
				return false;
			}
            
            // An already playing clip animation counts as accepted, without starting another
            // change.
            if (clipAnimation.isPlaying) return true;
            
			ChangeClip();
			enableInput = false;
			return true;
		}
		return false;
	}

	public void OnHeadShot()
	{
		// The marked value is at least 1, but score is added only for a positive HeadShotScore, so
		// the uint cast never sees a negative.
		getScoreManager().MarkItemComponents(AppEntry.Instance.BuffModule.GetAllItemsByType(DataUpdateConst.kItemTypeConst.射击奖励分数).ToArray<ConfProxy.ItemInfo>(), (ShootStatics.HeadShotScore <= 0) ? 1u : ((uint)ShootStatics.HeadShotScore), false, delegate
		{
			if (ShootStatics.HeadShotScore > 0)
			{
				ShootStatics.AddScore((uint)ShootStatics.HeadShotScore);
			}
			GuiSystem.GetUIEntity("HomePage").GetUiWindow<UIHomeWindow>().scoreMgr.ShowScoreTips();
		});
	}

	public void ShowCurBullets()
	{
		remainBullets.text = playerPro.getCurBullet().ToString();
	}

	public void ShowCurHp()
	{
		playHp.SetPlayerHp(playerPro.hp);
	}

	public void EnterRoomAnimAndSound()
	{
        Debug.LogError("!EnterRoomAnimAndSound");
        ShootStatics.SetScoreZero();
		if (base.IsPracticeMode)
		{
			OnChangeRoom();
			return;
		}
		OnChangeRoom();
	}

	public void OnClickPause()
	{
		
        // timeScale 0 freezes deltaTime-driven logic. PlayerRelive restores 1 and clears isPause.
        Time.timeScale = 0;
        isPause = true;
		pausePanelMgr.gameObject.SetActive(true);
        shooter.enabled = false;
		monsterMgr.enabled = false;
		pausePanelMgr.praShootView = this;
		pausePanelMgr.OpenPanel(base.IsPracticeMode);

        EventCenter.DispatchEvent(DataUpdateConst.kEventKey.CLOSE_TASK_TIP.ToString());
	}

	private PausePanelManager CreatPausePanel()
	{
		GameObject gameObject = AWUtils.LoadPrefabFromAssetBundle("prefab/uipanel/PlayerPausePanel");
		return gameObject.GetComponent<PausePanelManager>();
	}

	public void OnChangeMagazine()
	{
		if (this.ManualChangeClip())
		{
			// A successful change ends a running fire-anim check early, which enables monsters.
			if (this.mCheckFireAnim)
			{
				this.ShowCurBullets();
				this.OnCheckFireAnimUpdate();
			}
		}
		else
		{
			this.ShowCurBullets();
		}
	}

	public void OnFireBtnPress()
	{
		this.FireBall(1, null);
	}

	private void OnFillBullets(int costBullets)
	{
		// Pending fire animations are reduced before the delayed bullet cost. Energy drops by 1
		// only if that cost succeeds.
		if (this.playerPro.fireAnimNeedTimes > 0)
		{
			this.playerPro.SubFireAnimTimes(costBullets);
		}
        float f = bulletCostCount * 0.2f;

        float rate = playerPro.baseAtkCoolDown / 1.2f;

        LeanTween.delayedCall(f / rate, delegate
		{
			Debug.LogError("!OnFillBullets!");
			if (this.playerPro.CostBullet(costBullets))
			{
				PlayerPro player = this.playerPro;
				player.current_energy -= 1;
				this.ShowCurBullets();
			}
		});
	}

	protected override void OnShooterAimStatusChanged(Shooter.Aiming_Status status)
	{
		// Same delay formula as NewRoundStart. Item component data is cleared now, not after the
		// delay.
		float costTime = (float)this.bulletCostCount * 0.2f;
		float rate = this.playerPro.baseAtkCoolDown / 1.2f;
		LeanTween.delayedCall(costTime / rate, delegate
		{
			if (this.playerPro.CostBullet(this.bulletCostCount))
			{
				this.ShowCurBullets();
			}
		});
		getScoreManager().clearItemComponentData();
		LuaClient.CallFunction("GlobalLuaHandler.CallMission", new object[]
		{
			"FIRE_BULLET",
			null,
			ShootStatics.ShootTimes
		});
	}

	public void TransitionFx(bool isBlack, Action doJob)
	{
		try
		{
			// isBlack false fades the mask to black and true fades it back to clear; alph, the
			// same end alpha, is applied after the 1-second tween completes and before doJob runs.
			// An exception runs doJob immediately so the caller still continues.
			Color alph = new Color(0f, 0f, 0f, isBlack ? 0f : 1f);
			sceneTransitions++;
			Tweener t;
			if (!isBlack)
			{
				t = DOTween.ToAlpha(() => this.mask.color, delegate(Color x)
				{
					this.mask.color = x;
				}, 1f, 1f);
			}
			else
			{
				t = DOTween.ToAlpha(() => this.mask.color, delegate(Color x)
				{
					this.mask.color = x;
				}, 0f, 1f);
			}
			t.SetTarget(this.mask);
			t.OnComplete(delegate
			{
				this.mask.color = alph;
				sceneTransitions--;
				doJob();
			});
		}
		catch (Exception exception)
		{
			Debug.LogException(exception);
            if (doJob != null) doJob();
		}
	}

	/// <summary>
	/// One round for each wave of the level's rooms, whatever the challenge.
	/// </summary>
	public override int GetMaxRound(int challengeID)
	{
		return BattleRoomManager.Instance.roomList.Sum(room => room.GetMaxRound());
	}

	// The last round won: the battle stops and ends.
	public void AwardRoomMatchend()
	{
		Close();
		mainRoot.GetComponent<AudioSource>().PlayOneShot(playerWinSound);
		ShootFinished();
	}

	// A round cleared: the last ends the battle; the next starts in this room while it has a wave
	// for it, else beyond the room's door, once the door has opened.
	private void OnRoundCleared()
	{
		if (currentRound >= getMaxRound())
		{
			AwardRoomMatchend();
			return;
		}
		currentRound++;
		OnRoundChanged();
		BattleRoomManager rooms = BattleRoomManager.Instance;
		if (rooms.GetCurRoomData().GetTargets(currentRound) != null)
		{
			monsterMgr.init(currentRound);
			base.RoundStart();
			NewRoundStart();
		}
		else
		{
			mChangingRoom = true;
			LeanTween.delayedCall(rooms.roomInfo.bossDoorNode.OnOpenTheDoor(currentRound - 1), EnterRoomAnimAndSound);
		}
	}

	// A dead player is offered a relive (once for each death); the battle waits behind it.
	private void OnCheckMatchend()
	{
		if (playerPro.isDead() && !mIsMatching)
		{
			mIsMatching = true;
			mainRoot.GetComponent<AudioSource>().PlayOneShot(playerDeadSound);
			ReliveAdController offer = Instantiate(reliveAd, reliveAd.transform.parent);
			offer.gameObject.SetActive(true);
			offer.Show(this);
		}
	}

	// The battle stops behind a panel over it.
	public void Close()
	{
		isPause = true;
		shooter.enabled = false;
		monsterMgr.enabled = false;
	}

	// The battle goes on when the panel over it closes; a player still dead there ends it, and it
	// stays stopped.
	public void Open(bool playAnim, bool resetRound)
	{
		if (playerPro.isDead())
		{
			ShootFinished();
			return;
		}
		isPause = false;
		mIsMatching = false;
		if (playAnim)
		{
			mainAnimation.Play();
		}
		if (resetRound)
		{
			ResetPlayerRound();
		}
	}

	// To the level's next room through a fade: the door passed closes, the player (his place, his
	// eyes and his weapon) moves on to the room's place, and it starts with the current round.
	public void OnChangeRoom()
	{
		mChangingRoom = true;
		TransitionFx(false, delegate
		{
			BattleRoomDoorCtrl passed = BattleRoomManager.Instance.roomInfo.bossDoorNode;
			BattleRoomManager.Instance.ChangeRoom();
			Vector3 move = BattleRoomManager.Instance.roomInfo.playerDestination.position - ball.position;
			ball.position += move;
			mainCamera.transform.position += move;
			shooter.transform.position = ball.position;
			passed.OnCloseTheDoor();
			uiRoomMgr.GetComponentInChildren<UIRoom>().LeaveRoom();
			// The room's enemies come once the fade is done and its routes are free.
			TransitionFx(true, delegate
			{
				monsterMgr.init(getCurrentRound());
				RoundStart();
			});
		});
	}

	// The round starts over: full health and magazine, and its enemies from the start.
	private void ResetPlayerRound()
	{
		playerPro.ResetState(true);
		ShowCurHp();
		ShowCurBullets();
		InitMonster();
	}

	// The next monster of the scheme comes at once.
	private void MonsterAutoActive()
	{
		monsterMgr.unleash(1);
	}

	private void OnAddPlayerBuff(int itemID)
	{
	}
}
