using UnityEngine;

public class BaseShootView : MonoBehaviour {
    protected bool readyForRoundStart;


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

    // Set while the pointer is on one of the view's buttons, which take the touch over the field.
    public bool touchOnButton;

    // Where the finger (or the mouse for finger 0) is on the screen.
    public Vector3 GetTouchPoint(int index)
    {
        return FingerGestures.GetFingerPosition(index);
    }

    /// <summary>
    /// Stores the mediator and the callback to run when camera tracking is done.
    /// </summary>
    public void RegPlugin(ShootMediator mediator, System.Action camTrackDone) {
        mMediator = mediator;
        trackCameraEvent = camTrackDone;
    }

    /// <summary>
    /// The base body does nothing, so finished is invoked only if an override calls it.
    /// </summary>
    public virtual void StartLoad(
        System.Action finished,
            quarolio.ChallengeDataDefine challengeCfg,
            quarolio.FieldDataDefine fieldCfg,
            quarolio.FieldShapeDataDefine fieldShapeCfg) { }
    protected virtual void loadUI(quarolio.ChallengeDataDefine challengeCfg) { }
    protected virtual void LoadScene(string ab_SceneFileName, quarolio.FieldDataDefine fieldCfg, quarolio.FieldShapeDataDefine fieldShapeCfg) { }
    protected virtual void RegisterUI() { }
    protected virtual void RoundStart() { }

    public virtual void NewRoundStart() { }

    protected virtual void OnFillBulletsEnd() { }

    protected virtual void OnShooterAimStatusChanged(Shooter.Aiming_Status status) { }

    /// <summary>
    /// Returns -1 unless a subclass overrides it.
    /// </summary>
    public virtual int GetMaxRound(int challengeID) { return -1; }

    public virtual void OnPause(bool isPause) { }

    public virtual void ShowObstacleCue(string name, quarolio.TargetController targetCtrl, System.Action doJob) { }

    // The slow-motion factor of the shot camera; 0 while the game runs at normal speed.
    public static float Reducecoefficient;

    // Plays an effect of the view: in slow motion its duration stretches by twice the factor.
    public static void TimeScaleHandle(GameObject go, ParticleSystem ps) {
        if (Reducecoefficient != 0f) {
            ParticleSystem.MainModule main = ps.main;
            main.duration *= Reducecoefficient * 2f;
        }
        go.SetActive(true);
        ps.Play();
    }
}
