using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class BaseShootView : MonoBehaviour {
    protected bool readyForRoundStart;

    // The slow motion of the settlement effects: 0 while time runs normally.
    public static float Reducecoefficient;
    // Set while a touch is on one of the view's buttons, so the shooter does not take it for aiming.
    [HideInInspector]
    public bool touchOnButton;

    // The scene the view loads and the parts of it the battle uses, as the scene sets them.
    public string ab_sceneFileName;
    public GameObject mainRoot;
    public Transform ball;
    public Transform target;
    public Camera mainCamera;
    public List<Transform> monsterBornList = new List<Transform>();
    public MonsterMgr monsterMgr;
    public TargetSpawnMgr targetSpawnMgr;
    public AftercareMgr aftercareMgr;
    public ThousandScoreArea th;
    public Animation roundAni;
    public Text roundText;

    protected quarolio.ChallengeDataDefine challengeCfg;
    protected PlayerPro playerPro;
    protected AudioSource audioscource;
    // The resource path of the level's background; a level without one leaves it empty.
    protected string _path;
    protected int bulletCostCount = 1;
    protected bool enableInput;
    protected int currentRound = 1;
    // Enemies of the round still standing.
    protected int pureEnemyCount;
    protected UITaskList uiTasks = new UITaskList();
    protected GameResult gameResult = new GameResult();
    protected ConditionFsm _fsm = new ConditionFsm();
    private ScoreManager scoreMgr = new ScoreManager();

    public class GameResult {
        public bool isAllMonsterClearFlag;
    }


    [HideInInspector]
    public Transform mTransShooter;
    [HideInInspector]
    public Shoot mShoot;
    [HideInInspector]
    public quarolio.ChallengeDataDefine proChallengData;

    protected FieldManager fieldMgr;
    public TargetManager targetMgr;
    public ShootMediator mMediator;
    protected System.Action sceneDone;
    public Global.WeaponType weaponType;
    [HideInInspector]
    public Shooter shooter;
    protected System.Action trackCameraEvent;
    [HideInInspector]
    public Transform transTarget;

    public LifebarManager lifeBarManager;
    public UIRoomManager uiRoomMgr;
    public UIWind_Indicator windIndicator;

    /// <summary>
    /// Stores the mediator and the callback to run when camera tracking is done.
    /// </summary>
    public void RegPlugin(ShootMediator mediator, System.Action camTrackDone) {
        mMediator = mediator;
        trackCameraEvent = camTrackDone;
    }

    /// <summary>
    /// Keeps the challenge, loads the UI and the scene with its field, prepares the start of the
    /// practice (full health, the weapon's clip) and its rounds, then calls finished.
    /// </summary>
    public virtual void StartLoad(
        System.Action finished,
            quarolio.ChallengeDataDefine challengeCfg,
            quarolio.FieldDataDefine fieldCfg,
            quarolio.FieldShapeDataDefine fieldShapeCfg) {
        this.challengeCfg = challengeCfg;
        // The level being played, with its own rounds even where the challenge is another level's;
        // its order is 0 for the first level.
        int level = quarolio.LevelSys.Instance().CurLevel;
        GameSys.Instance.CurOrder = level - 1;
        // The battle's own mediator, which its enemies and targets reach through the game's config.
        GameConfig.Instance.mMediator = mMediator = new ShootMediator { mainCamera = mainCamera };
        if (fieldMgr == null)
            fieldMgr = gameObject.AddComponent<FieldManager>();
        quarolio.WeaponDefine weapon = quarolio.DBManager.Instance.Tables.GetWeaponByid(DataManager.Manager<PlayerManager>().GetCurPlayer().WeaponInUseCS);
        // The chosen mate's extra-shot skill gives its shots more.
        quarolio.GameMateDefine shotMate = UIManager.GetGameMateBySkillType(Global.MateSkillType.AddShootTimes);
        _fsm.startParams = new DataUpdateConst.PracticeStartStruct {
            hp = (int)StaticConstants.maxHp,
            bullet = weapon != null ? weapon.clipCapcity + (shotMate != null ? (int)shotMate.skillResult : 0) : 0,
            // The monsters of the level's first round-target row.
            schemeID = int.Parse(quarolio.DBManager.Instance.Tables.GetLevelByID(level).roundTargetIds.Split(',')[0])
        };
        InitPlayerPro(_fsm.startParams.hp, _fsm.startParams.bullet);
        // The battle's winds are drawn from its challenge.
        WindManager.Instance.Init(challengeCfg.ID);
        if (windIndicator != null)
            windIndicator.OnInit();
        AppEntry.Instance.AccountModule.addEvent(DataUpdateConst.kEventCondition.场景初始化_开始新回合.ToString(), DataUpdateConst.kStateConditionType.NORMAL_GAME.ToString(), RoundStart);
        loadUI(challengeCfg);
        RegisterUI();
        LoadScene(ab_sceneFileName, fieldCfg, fieldShapeCfg);
        // The level's targets: its first round loads and shows.
        State.level = level;
        GM.Instance.switchLevel();
        targetMgr = TargetManager.Instance(mMediator);
        targetMgr.load(0, GD.getCurrMarktable(), null, GM.game_type);
        targetMgr.showRoundTarget(0);
        finished();
    }
    protected virtual void loadUI(quarolio.ChallengeDataDefine challengeCfg) { }
    protected virtual void LoadScene(string ab_SceneFileName, quarolio.FieldDataDefine fieldCfg, quarolio.FieldShapeDataDefine fieldShapeCfg) { }
    protected virtual void RegisterUI() { }
    // Starts the current round: its enemies (the monster scheme) are all to come again, and its wind blows.
    protected virtual void RoundStart() {
        CurRoundCfg.RoundID = currentRound;
        WindManager.Instance.CalcWind(WindManager.GetRoundFactor(Global.GetFieldDefine(), currentRound));
        if (windIndicator != null)
            windIndicator.showWindUI(WindManager.Instance.realWind, WindManager.Instance.realWindWithBuff);
        pureEnemyCount = monsterMgr.schemeCount;
        gameResult.isAllMonsterClearFlag = false;
        // The room's routes are all free again.
        BattleRoomManager.Instance.roomInfo.Init();
    }

    public virtual void NewRoundStart() { }

    protected virtual void OnFillBulletsEnd() { }

    protected virtual void OnShooterAimStatusChanged(Shooter.Aiming_Status status) { }

    /// <summary>
    /// Returns -1 unless a subclass overrides it.
    /// </summary>
    public virtual int GetMaxRound(int challengeID) { return -1; }

    public virtual void OnPause(bool isPause) { }

    public virtual void ShowObstacleCue(string name, quarolio.TargetController targetCtrl, System.Action doJob) { }

    // Plays an effect of the view: in slow motion its duration stretches by twice the factor.
    public static void TimeScaleHandle(GameObject go, ParticleSystem ps) {
        if (Reducecoefficient != 0f) {
            ParticleSystem.MainModule main = ps.main;
            main.duration *= Reducecoefficient * 2f;
        }
        go.SetActive(true);
        ps.Play();
    }

    // The screen point of a touch: the touch of that index, else the mouse.
    public Vector3 GetTouchPoint(int index) {
        Touch[] touches = Input.touches;
        return index < touches.Length ? (Vector3)touches[index].position : Input.mousePosition;
    }

    public int getCurrentRound() { return currentRound; }

    public int getMaxRound() { return GetMaxRound(challengeCfg != null ? challengeCfg.ID : 0); }

    public bool IsPracticeMode { get { return this is PracticeShootView; } }

    public ScoreManager getScoreManager() { return scoreMgr; }

    protected void InitPlayerPro(int hp, int bullet) {
        DataManager.Manager<PlayerManager>().GetCurPlayer().battlePlayer = playerPro = new PlayerPro(hp, bullet);
    }

    // An enemy fewer in the round; the round is cleared when none is left.
    protected void DecreasePureEnemy(int count) {
        pureEnemyCount = Mathf.Max(0, pureEnemyCount - count);
        gameResult.isAllMonsterClearFlag = pureEnemyCount == 0;
    }

    // The enemies come again from the start of their scheme.
    protected void InitMonster() {
        monsterMgr.repeatSchemesScenesChangeScheme();
        monsterMgr.enabled = true;
        pureEnemyCount = monsterMgr.schemeCount;
    }

    protected void loadLevelBg(string path) {
        if (!string.IsNullOrEmpty(path))
            Instantiate(Resources.Load<GameObject>(path), mainRoot.transform);
    }

    // The head shots of the level start from none.
    protected void InitHeadList() {
        ShootStatics.SetCriticalTimes(false);
    }

    // The round's objects that tick with the battle: the shooter and the player.
    protected void tick() {
        TickMachine tm = TickMachineManager.GetDefaultTM();
        tm.AddTickTask(shooter);
        tm.AddTickTask(playerPro);
    }

    // The scene transitions (fades) running now.
    protected int sceneTransitions;

    protected int SceneTs() { return sceneTransitions; }

    // A full magazine.
    protected void ChangeClip() {
        playerPro.bullets = playerPro.maxBullets;
        OnFillBulletsEnd();
    }

    // Fires count shots, each costing the round's bullets, then calls done.
    public void FireBall(int count, Action done) {
        for (int i = 0; i < count && playerPro.CostBullet(bulletCostCount); i++)
            ShootStatics.ShootTimes++;
        OnFillBulletsEnd();
        if (done != null)
            done();
    }

    // The view's condition and buff listeners go with it, and time runs again.
    protected virtual void OnDestroy() {
        string state = DataUpdateConst.kStateConditionType.NORMAL_GAME.ToString();
        AppEntry.Instance.AccountModule.RemoveEvents(state);
        AppEntry.Instance.BuffModule.RemoveBuffListeners(state);
        Time.timeScale = 1f;
    }
}
