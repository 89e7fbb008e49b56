using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using FriendMgr;

using UnityEngine;
using quarolio;
using quarolio.data;
using VELVEREN.Data;
using AW.Game;
using DG.Tweening;

/// <summary>
/// 射击系统
/// </summary>
public partial class Shooter : MonoBehaviour
{

    #region Variables
    [SerializeField]
    private Camera eyeCamera; // 眼睛相机 (射箭的地方)
    [SerializeField]
    private Camera gunCamera; // 枪的相机
    [SerializeField]
    private CameraFilterPack_Blur_BlurHole_Extra blurEffect;//模糊椭圆形
    [SerializeField]
    private CameraFilterPack_Blur_Tilt_Shift_V blurEffectNoScope; //没有瞄镜的情况下的模糊效果  方形渐变
    private LTDescr blurEffectTween;
    private float orginalBlurEffectAmount;
    public Camera scopeCam; // 目标放大镜 (为了显示弓放大的时候的样子 也就是demo里的右上角的图片)
    public BaseShootView baseView;//基础射击界面显示
    public CameraShakeEffect cameraShakeEffect; // 摄影机声震动效果
    [SerializeField]
    public VELVEREN.Util.InputManager input;
    public AimController aimCtrl; // 瞄準控制器
    public ArmController armCtrl; // 手臂控制器

    public enum Shoot_Status
    {
        Disable,
        Idle,
        Drawing,
        Aiming,
        Loosing
    }
    public enum WeaponsDepotState
    {
        Enable,
        Disable
    }
    private Shoot_Status Status
    {
        get { return _status; }
        set
        {
            if (_status == value)
            {
                return;
            }
            var prev_status = _status;
            _status = value;
            Debug.Log("bow status = " + _status + "       prev_status = " + prev_status);
            if (OnStatusChanged != null)
            {
                OnStatusChanged(_status);
            }
        }
    }
    public WeaponsDepotState weaponsDepotState
    {
        get { return _weaponsDepotState; }
        set
        {
            if (_weaponsDepotState == value)
            {
                return;
            }
            _weaponsDepotState = value;
            if (_weaponsDepotState == WeaponsDepotState.Enable)
            {
                UIManagerment.ShowPanel<WeaponsDepotView>();
            }
            else
            {
                UIManagerment.HidePanel<WeaponsDepotView>();
            }
        }
    }
    public enum Aiming_Status
    {
        None,
        Aim_Start,
        Aim_ZoomIn,
        Aim_End
    }

    private string obstacleName; // 區域障碍物（目前只有树皮内的障碍物才有效果 区域障碍物是分区域的，这个场景进去的区域)
    private string _nextObstacleName; // 区域障碍物 场景中的下一个(预载用的)
    private quarolio.TargetController promptTarget; // 正在查找瞄準(移动过去)的目标
    [SerializeField]
    private DelayDisable FxShootReady; // 瞄準鏡中央 瞄準符号(对应光线, 没有找到瞄準目标 会消失, 进com动画 就会显示)
    private float t_DrawBowZoomIn; // 放箭動畫中 搭箭要變鏡子的時間
    private float bezierMaxY; // 瞄准时上升时的最高点
    private float bezierMinY; // 瞄准时下沉时的最低点
    private float bezierMaxZ; // 瞄准时前进时的最远点
    private float bezierMinZ; // 瞄准时后退时的最近点

    //default Eye Camera value.
    private float original_Fov;
    private float original_gun_fov;
    private Vector3 original_Pos;


    [Tooltip("Offset of XAxis, MaxOffset.x - MinOffset.y")]
    public Vector2 offsetScopeX = new Vector2(-0.3f, 0.94f);
    [Tooltip("Offset of YAxis, MaxOffset.x - MinOffset.y")]
    public Vector2 offsetScopeY = new Vector2(-0.25f, 0.7f);
    private Shoot_Status _status;
    private WeaponsDepotState _weaponsDepotState;
    public Action<Shoot_Status> OnStatusChanged;
    private Aiming_Status _aimStatus;
    public Action<Aiming_Status> OnAimStatusChanged;
    public Action OnShotgunIdle;
    public Action OnShotgunAim;

    private Aiming_Status aimStatus
    {
        get { return _aimStatus; }
        set
        {
            if (_aimStatus == value)
            {
                return;
            }
            _aimStatus = value;
            if (OnAimStatusChanged != null)
            {
                OnAimStatusChanged(_aimStatus);
            }
        }
    }

    //prealloc raycast result to avoid allocate memory repeat
    private RaycastHit[] preAlloc = new RaycastHit[64];

    [SerializeField]
    private ArrowObject mArrowObj;

    /// <summary>
    /// simulate Blur Host
    /// </summary>
    [HideInInspector]
    public CrosshairObject crosshairCtrl;

    public CrosshairsMonitor crossHairMonitor;
    public LocalMoveCamera camTrack;

    private VELVEREN.Sound.SoundManager soundMgr;
    private Dictionary<VELVEREN.Sound.SoundEnum, int> trackDic;

    /// <summary>
    /// 用户手指最近滑动的位置
    /// </summary>
    public Vector3 LastDragging { get; private set; }

    private FieldManager mFm;

    [HideInInspector]
    public Action<float> OnAssistant;

    [HideInInspector]
    public Action<Transform> OnAssistantPos;

    [HideInInspector]
    public Action<bool> OnAimCancel;

    [HideInInspector]
    public Action<Vector3> OnTouchStart;

    private bool isExistNewObstacle;
    private float shootingStability;
    private int bulletCounter;
    private float cooldownTimer;
    public bool isStopShoot;
    public bool isPlayerDead;
    public bool isFillingBullet;
    public bool isShootReady;
    // The practice view's settings: input on or off, single shots (each pays its bullets when the
    // hit reaction ends), where the arrows leave and the camera points the view moves through.
    public bool shootInputEnabled = true;
    public bool isSingleMode;
    public Transform arrowSpawnPoint;
    public List<Transform> cameraPointList = new List<Transform>();
    private float mLastTouchTime;
    private float mTouchStep;
    private VELVEREN.Data.PlayerProxy playerProxy;
    private List<WeaponDefine> mWeaponListByOrder;
    private bool shouldPlayBreathSound;
    private Coroutine corSoundFx;
    public bool CanRotation;
    private Quaternion startRotation;
    private float rotaDelta;
    private float checkCrossHairDeltaTime;
    private float checkCrossHairStep;
    public bool checkCrossHair;
    private bool canFire;
    private bool btnCanFire;
    private float newCooldownTimer;
    public bool btnScreenInit;

    private bool IsTouchScreenShoot
    {
        get
        {
            float shootBtnRatio = (Screen.width / 2 - (Screen.height * 0.24f / 2f)) / (Screen.height * 0.24f);
            if (AW.Game.GameData.Instance.ScreenRate <= shootBtnRatio)
            {
                return true;
            }
            return false;
        }
    }

    private FingerDetect fDetector;

    #endregion

    #region Monobehaviours

    void Awake()
    {
        {
            input.IsImmediateMove = true;
            input.OnStart = OnInput;
            input.OnMove = OnInputIng;
            input.OnEnd = OnInputEnd;
            input.OnCanExecute = CheckBulletCount;
            input.OnCancelExecute = CancelDrawBowAnim;
        }

    }

    // Joins a practice view: the shooter stands at the ball facing the target root and looks
    // through the view's camera.
    public void init(BaseShootView view, Transform ball, Transform target, Camera mainCamera)
    {
        baseView = view;
        eyeCamera = mainCamera;
        transform.position = ball.position;
        transform.LookAt(target);
        // The targets hang under the scene's target root.
        GM.trans_target = target;
    }

    public Camera GetEyeCamera()
    {
        return eyeCamera;
    }

    private bool touchOverUI()
    {
        return input.IsOverUI;
    }

    public void switchHand(Hand curHand)
    {
        if (armCtrl == null)
        {
            Debug.LogError("switchHand: Why ArmController is null?");
            return;
        }

        armCtrl.Switch_Hend_Bone(curHand);
    }

    private void OnInput(Vector3 pos)
    {
        if (!shootInputEnabled)
            return;
        OnInput1(pos);
    }

    private void OnInput1(Vector3 pos)
    {
        if (mCurPlayer == null)
        {
            return;
        }

        if (mCurPlayer.CheckStaminaAndTipping() == false)
        {
            return;
        }
        if (!GameData.Instance.TouchScreenShooting)
        {
            if (touchOverUI() && !baseView.touchOnButton)
            {
                if (OnAimCancel != null)
                {
                    OnAimCancel(false);
                }

                return;
            }
        }
        UIManagerment.HidePanel<PowerView>();
        Debug.Log("  Shooter frameCount  " + Time.frameCount + "   Status = " + this.Status);

        if (this.Status == Shoot_Status.Idle || this.Status == Shoot_Status.Aiming)
        {
            //点击屏幕的时候弓箭状态或者为 待机 或者 为 瞄准状态 玩家可以射击
            ShootResult_Raycast sr = this.CheckHitTarget(true, eyeCamera.transform.position, Vector3.forward);

            LastDragging = pos;
            mLastTouchTime = Time.time;
            if (aimCtrl.IsOverAssistant == false)
            {
                PlayDrawBowAnim(LastDragging);
            }

            //set crosshair on aiming mode
            this.aimCtrl.SetPosition(sr.result_nowind);
            armCtrl.OnShootingPrepared(pos, false);

            this.Status = Shoot_Status.Drawing;
        }
    }

    private void OnInputIng(Vector3 pos)
    {
        if (this.Status == Shoot_Status.Drawing)
        {
            //第二次移动点击的话，射箭状态转换成瞄准状态
            this.Status = Shoot_Status.Aiming;
            this.aimStatus = Aiming_Status.Aim_Start;
            armCtrl.OnAim();
            OnTouchStart?.Invoke(baseView.GetTouchPoint(0));
        }

        if (this.Status != Shoot_Status.Aiming)
        {
            return;
        }

        //在这里射击状态还有瞄准状态 进入了这个状态 射击状态和瞄准状态都变为 瞄准状态
        Vector3 pos_delta = (pos - LastDragging) * input.DragSpeedRatio;

        LastDragging = pos;

        Aiming(pos_delta); // 镜头转动
    }

    private MoveEndStatus OnInputEnd(Vector3 pos)
    {
        return this.AnimpationEventShootTrigger();
    }
    private MoveEndStatus OnInputEnd1(Vector3 pos)
    {
        return this.AnimpationEventShootTrigger();
    }

    private ShootResult_Raycast CheckHitTarget(bool isInteractive, Vector3 fireStartPos, Vector3 dir)
    {
        RaycastHit rayHit = mFm.GetRayCastHit(fireStartPos, dir);
        if (GameData.Instance.TouchScreenShooting && rayHit.collider == null)
        {
            return new ShootResult_Raycast() { hited = false };
        }

        if (rayHit.distance == 0)
        {
            rayHit.distance = 100;
            rayHit.point = fireStartPos + dir.normalized * rayHit.distance;
        }

        //=== 用wind修正了投掷物的终点位置 ===
        // 风会在飞行过程中给箭的模型加入一个力量 让这个力量影响飞行（目前只有树皮场景的区域障碍物有这个风）
        float flightTime = FlyingObject_BezierEllipse.FlightTime(rayHit.distance, MIN_FLIGHTIME, MAX_FLIGHTIME);
        ShootResult_Raycast raycast = new ShootResult_Raycast
        {
            hited = true,
            result_nowind = rayHit.point,
            result_wind = rayHit.point + WindManager.Instance.WindWithRotation(transform) * flightTime,
            tag = rayHit.collider != null ? rayHit.collider.gameObject.tag : null,
            layer = rayHit.collider != null ? rayHit.collider.gameObject.layer : 0,
            target = rayHit.collider != null ? rayHit.collider.GetComponentInParent<TargetObject>() : null
        };
        return raycast;
    }

    #endregion

    #region Draw Bow Animation

    private void PlayDrawBowAnim(Vector3 startPos)
    {
        if (mCanShowTwoMonster == false && moster)
        {
            return;
        }
        if (this.mArrowObj.transform.parent != null && this.mArrowObj.transform.parent != this.m_transBowPos)
        {
            this.PlayDrawBowAnim_Machinegun(startPos);
        }
        else if (aimCtrl.IsOverAssistant == false)
        {
            if (mArcadeWeaponBase != null)
            {
                mArcadeWeaponBase.PJaka(startPos, SetStatusAim);
            }
        }
    }
    private bool mHitMonster = false;

    private void PlayDrawBowAnim_Machinegun(Vector3 startPos)
    {
        if (mCanShowTwoMonster == false && moster)
        {
            return;
        }
        return;
    }


    private bool touchOnButton = false;

    /// <summary>
    /// 取消拉弓动画
    /// </summary>
    private MoveEndStatus CancelDrawBowAnim()
    {
        return MoveEndStatus.Canceling;
    }
    private MoveEndStatus CancelDrawBowAnim1()
    {
        return MoveEndStatus.Canceling;
    }

    private bool CheckBulletCount()
    {
        if (mCurPlayer == null)
        {
            return false;
        }

        return mCurPlayer.CheckStaminaAndTipping();
    }

    /// <summary>
    /// In control of curr player's childs, to find a minimal backforce one
    /// </summary>
    /// <returns></returns>
    public int GetTheBestWeapon()
    {
        return 0;
    }
    #endregion

    #region Frame Animation Events

    private void ZoomInCamera(float durShootPrepare)
    {
        aimStatus = Aiming_Status.Aim_ZoomIn;
        this.mLastTouchTime = Time.time + 7200; // 設延時TouchEnd不動作.

        var e = CameraZoomIn(gunCamera, durShootPrepare - 0.1f); // 瞄鏡放慢速度放大 (恰好在利箭搭弓的動畫結束時完成)

        if (!GameData.Instance.mIndoor)
        {
            StartCoroutine(e);
            var t = DelaySetAiming(durShootPrepare + 0.1f); // 設為可瞄準射擊的最短時間
            delaySetAimingCor = StartCoroutine(t);
        }
        else
        {
            StartCoroutine(e);
            var t = DelaySetAiming(0.01f); // 設為可瞄準射擊的最短時間
            delaySetAimingCor = StartCoroutine(t);
        }
    }

    private Coroutine zoomInCameraCor;
    private Coroutine delaySetAimingCor;
    private Coroutine cameraZoomInCor;

    // 继续瞄准指定点
    IEnumerator DelaySetAiming(float delay)
    {
        yield return new WaitForSeconds(delay);
        delaySetAimingCor = null;

        this.SetStatusAim();
    }

    /// <summary>
    /// 如果进入瞄准状态的话 就判断是否长按显示窥孔
    /// </summary>
    public void SetStatusAim()
    {
        if (mCurPlayer == null)
        {
            return;
        }

        //出发射的动画
        if (moster)
        {
            fDetector.TurnOn();
        }

        if (weaponsDepotState == WeaponsDepotState.Enable)
        {
            weaponsDepotState = WeaponsDepotState.Disable;
        }

        this.Status = Shoot_Status.Aiming;
        this.aimStatus = Aiming_Status.Aim_End;
        const float SHOW_SNIPER_TIME = 0.5f;
        if (mCurPlayer.weaponID == 7)
        {
            DOVirtual.DelayedCall(SHOW_SNIPER_TIME, () =>
            {
                base_sniperScreenView.ShowScope();
            });
        }
    }

    /// <summary>
    /// 设置弓箭为待机状态
    /// </summary>
    public void SetStatusIdle()
    {
        FxShootReady.Disable();// 瞄准目标光线消失

        Status = Shoot_Status.Idle;
        aimStatus = Aiming_Status.None;
    }

    public void SetStatusAimMachinegun()
    {

    }


    public void SetRedayState(Action OnRoundChange)
    {
        if (mCurPlayer == null || mCurPlayer.id != 1)
        {

            OnRoundChange();
        }
        else
        {
            OnRoundChange();
        }
    }

    /// <summary>
    /// Get Length of Animation Clip
    /// </summary>
    /// <param name="clip"></param>
    /// <returns> 0 if clip not found</returns>
    public float GetClipLength(Animator animator, string clip)
    {
        for (int i = 0, len = animator.runtimeAnimatorController.animationClips.Length; i < len; i++)
        {
            AnimationClip curClip = animator.runtimeAnimatorController.animationClips[i];
            if (curClip.name.Equals(clip))
                return curClip.length;
        }
        return 0;
    }

    IEnumerator CameraZoomIn(Camera mCamera, float time)
    {
        float countTime = 0;
        float speed = original_Fov / time;

        while (countTime < time)
        {
            mCamera.fieldOfView -= Time.deltaTime * speed;
            countTime += Time.deltaTime;
            yield return 0;
        }
    }

    #endregion Frame Animation Events


    private void AddBlurEffect()
    {
    }

    private void BowPulled()
    {
        this.cameraShakeEffect.StartShake(5f, 1f);
    }

    // The cancel button: a drawn or aimed shot goes back to idle without firing.
    public void UICancelAiming()
    {
        if (this.Status == Shoot_Status.Drawing || this.Status == Shoot_Status.Aiming)
        {
            SetStatusIdle();
            armCtrl.OnIdle();
            OnAimCancel?.Invoke(true);
        }
    }

    private void Aiming(Vector3 pos)
    {
        this.OnAiming(PullSpeed, pos);
    }

    public void AutoAim()
    {
        Vector3 pos = new Vector3((Screen.width / 2), (Screen.height / 2), 0);
        OnInput((pos));
        OnInputIng((pos));
        OnInputEnd((pos));
    }

    private void OnAiming(float distanceRadio, Vector3 touchPoint)
    {
        const int MAX_DISTANCE_RESET_SPEED = 1;//上次攻击跟此次攻击射击点的偏离  用来算阻力的  阻力当前没有了
        float dragSpeed = input.DragSpeed / 60 * MAX_DISTANCE_RESET_SPEED + 1; // 附加功能：视野距离越大 手机晃动一次 产生偏移的幅度越大

        if (preFingerPosition != default)
        {
            distanceLen = (touchPoint - preFingerPosition).magnitude;
        }

        // 根据滑动的方向与角度来滑动镜头: each drag step turns the camera further, a tenth of a
        // degree a pixel (yaw about up, pitch about the camera's right).
        Transform gun = this.gunCamera.transform;
        gun.localRotation = Quaternion.Euler(0f, touchPoint.x * 0.1f, 0f) * gun.localRotation * Quaternion.Euler(-touchPoint.y * 0.1f, 0f, 0f);

        // 摄像机表现的晃动幅度: the less accurate the arm, the more the aim sways.
        shootingStability = 1f - armCtrl.accuracyRate;
        cameraShakeEffect.shakeMinY = 0f;
        cameraShakeEffect.shakeMinX = 0;

        cameraShakeEffect.shakeMaxY = shootingStability;
        cameraShakeEffect.shakeMaxX = cameraShakeEffect.shakeMaxY;

        if (gameType != GameType.LITE)
            OnAssistant?.Invoke((1000 / dragSpeed));
    }

    /// <summary>
    /// Calculate the real shooting destination
    /// Do not consider that wind will push the projectiles make the curve moving
    ///
    /// Method:
    ///     Raycast from camera, and get distance to the obstacle, and random an offset point
    ///     line_vector: start point(camera), dir vector(camera.forward)
    ///     sphere: offset as center, and radius as the crosshair radius.
    /// </summary>
    /// <param name="dir"></param>
    /// <returns>the final destination</returns>
    private ShootResult_Raycast roughlyGetTarget(Vector3 fireStartPos, Vector3 dir)
    {
        const float DEFAULT_DISTANCE = 100f;

        // 射箭的时候 随机产生紅心偏移
        Vector3 offset = GetShootingOffest();

        Vector3 DRIFT_OFFSET = new Vector3(offset.x * 0.25f, offset.y * 0.25f, 0);

        eyeCamera.transform.localRotation = gunCamera.transform.localRotation;
        Vector3 dir_offset = eyeCamera.transform.forward * DEFAULT_DISTANCE + DRIFT_OFFSET;

        Debug.DrawRay(fireStartPos, dir_offset * DEFAULT_DISTANCE, Color.green, 100);

        ShootResult_Raycast sr = CheckHitTarget(true, fireStartPos, dir_offset);
        // Check target.
        if (sr.hited)
        {
            return sr;
        }
        else
        {
            return new ShootResult_Raycast
            {
                hited = false,
            };
        }
    }

    public void SetTransScope(Transform scope)
    {
    }

    /// <summary>
    /// Bulletflying by distance  -> check tag  -> if ok: ()
    /// Hit conditions:  targetTag  or  obstacle
    ///
    ///   In: time - elapsed flying time
    ///       delta_time - for bullet fixed speed movement
    /// </summary>
    private bool CheckValidCollision(ShootData sdata, Vector3 curr_pos, Vector3 prev_pos, float time, float delta_time)
    {
        var totalDistance = Vector3.Distance(sdata.targetWPos, sdata.fireStartPos);

        if (totalDistance < 0.00001f)
        {
            Debug.LogError("Error: wind sphere system fail, totalDistance = " + totalDistance +
                ", origPos: " + sdata.fireStartPos.ToString() + ", targetWPos: " + sdata.targetWPos.ToString());
            return true;
        }

        //check hit by RayCast
        RaycastHit rayHit = new RaycastHit();

        rayHit = mFm.GetRayCastHit(prev_pos, curr_pos - prev_pos);
        if (rayHit.transform && rayHit.distance <= Vector3.Distance(prev_pos, curr_pos))
        {
            LayerMask layer = rayHit.transform.gameObject.layer;
            var LayerMaskTag = Global.GetLayerMaskTag(layer);
            if (LayerMaskTag == LayerMaskType.Default)
            {
                var go = rayHit.transform.gameObject;
                var tag = this.mFm.GetTagName(go);
                if (tag == Global.TAG_ENVIRONMENT)
                {
                    this.mFm.HitGroundAdjustment(ref curr_pos);
                }

                // 击中了任务场景的一个物体
                sdata.pps.hited = true;
                sdata.pps.hitFlyingTime = time;
                sdata.pps.result_nowind = curr_pos;
                sdata.pps.tag = tag;
                sdata.pps.layer = go.layer;
                sdata.pps.dist2target = 0;
                sdata.pps.hitTransform = rayHit.transform;

                ShootResult sret = new ShootResult();
                sdata.DelayedResult.Add(sret);

                sret.Setup(sret: sdata.pps, showMiss: false, showDamage: false, fieldDefine: Global.GetFieldDefine(),
                    weaponDef: Global.GetWeaponDefine(sdata.curr_weapon_id), soundMgr: soundMgr, OnExecuted: null);

                return true;
            }
        }

        float[] sectors = Constants.getWindSectors(this.mFm.fieldName);

        // 默认的辨别是射击到同阵营的solder上了
        float myWind_getOverLang = sectors[0];

        // 240/720.f 森林面积; 960/1280.f 河边面积； 桥下1280/1280 默认河面，单独计算
        if (this.mFm.fieldName.Equals(Constants.GUAN_YU_FOREST_NAME1))
        {
            if (this.mFm.windHalo.getDistanceRadio(curr_pos.x) < 0.187f)
            {
                myWind_getOverLang = sectors[3];
            }
            else
            {
                myWind_getOverLang = sectors[2];
            }
        }
        else if (this.mFm.fieldName.Equals(Constants.GUAN_YU_FOREST_NAME2))
        {
            if (this.mFm.windHalo.getDistanceRadio(curr_pos.x) < 0.25f)
            {
                myWind_getOverLang = sectors[3];
            }
            else
            {
                myWind_getOverLang = sectors[2];
            }
        }
        else if (this.mFm.fieldName.Equals(Constants.GUAN_YU_FOREST_NAME3))
        {
            if (this.mFm.windHalo.getDistanceRadio(curr_pos.x) < 0.75f)
            {
                myWind_getOverLang = sectors[3];
            }
            else
            {
                myWind_getOverLang = sectors[2];
            }
        }
        else
        {
            myWind_getOverLang = sectors[0];
        }

        Collider[] myWindgetOperlaps = null;
        List<Collider> curWindList = new List<Collider>();
        if (this.mFm.windHalo)
        {
            myWindgetOperlaps = this.mFm.windHalo.myWind.GetOverlaps(curr_pos, myWind_getOverLang);
            curWindList.AddRange(myWindgetOperlaps);

            // 那么wind_sector的覆盖中如果出现的其他阵营的 则可以认为这个点是落在区域障碍的阵营中的。
            foreach (var windItem in curWindList)
            {
                ObstacleArea oa = windItem.GetComponent<ObstacleArea>();
                if (oa && oa.armyType != sdata.args.align)
                {
                    sdata.pps.hited = true;
                    sdata.pps.hitFlyingTime = time;
                    sdata.pps.result_nowind = curr_pos;
                    sdata.pps.tag = Global.TAG_SCENE_OBSTACLE;
                    sdata.pps.layer = Global.LAYER_OBSTACLE;
                    sdata.pps.dist2target = 0;
                    oa.CalDefence();

                    // 应该immediately show fly effect.
                    ShootResult sret = new ShootResult();
                    sdata.DelayedResult.Add(sret);

                    sret.Setup(sret: sdata.pps, showMiss: false, showDamage: false, fieldDefine: Global.GetFieldDefine(),
                        weaponDef: Global.GetWeaponDefine(sdata.curr_weapon_id), soundMgr: soundMgr, OnExecuted: null);

                    return true;
                }
            }
        }

        return false;
    }

    #region Coroutine


    public bool bulletFlying { get; set; }

    const float MIN_FLIGHTIME = 0.5f;
#if UNITY_ANDROID || UNITY_IOS
    const float MAX_FLIGHTIME = 0.5f;
#else
    const float MAX_FLIGHTIME = 1.95f;
#endif

    /// <param name="fireStartPos">拉弓起始位置  俯视实际上是相机的位置 换算方式为相机位置+相机.forward*距离 黄汉升可以认为是他弓箭进行拉弓时箭来的位置</param>
    /// <param name="weaponType">弓箭类型</param>
    IEnumerator Fire(Vector3 fireStartPos, Global.WeaponType weaponType, Action<ShootData> postFire)
    {
        armCtrl.Switch_Hend_Bone(Hand.RightHand);
        bulletFlying = true;
        if (aimCtrl.isPlayersTarget == false || aimCtrl.pointcrossTarget == null || aimCtrl.HoldEnough == false)
        {
            CrosshairObject.Instance.Unlock(); // 解除紅心(瞄準中)的狀態（黄色）
        }

        Vector3 WPos = WindManager.Instance.WindWithRotation(transform);

        //init ShootData

        ShootData sdata = new ShootData();

        var pTarget = this.GetPlayerTargetPos();

        // sdata.targetWPos will passed to effect bullet hit and wind effect
        sdata.targetWPos = pTarget;
        sdata.fireStartPos = fireStartPos;
        sdata.roleShot = mRoleAttack.roleShot;
        sdata.roleShot.transform.position = sdata.fireStartPos;
        sdata.curr_weapon_id = mCurPlayer.weaponID;
        sdata.args.align = Align.PLAYER;
        sdata.firePos = fireStartPos;
        sdata.fireDestPos = pTarget + WPos * FlyingObject_BezierEllipse.FlightTime(Vector3.Distance(fireStartPos, pTarget), MIN_FLIGHTIME, MAX_FLIGHTIME);
        armCtrl.OnShootGo(sdata, aimCtrl);

        // The arrow of the shot, from the weapon's pool, flies with it and the camera follows it.
        ArrowObject arrow = null;
        if (arrowManager != null)
        {
            arrowManager.getArrow(a => arrow = a);
        }
        if (arrow != null)
        {
            arrow.transform.position = fireStartPos;
            arrow.gameObject.SetActive(true);
            camTrack.OnTrackEx(sdata, arrow.arrowHeader, targetMgr, aimCtrl.pointcrossTarget, true);
        }

        int in_flying_bullet_count = 0;

        if (aimCtrl.isPlayersTarget == true && aimCtrl.pointcrossTarget != null)
        {
            Act_ShootInteracitveTarget actAtk = Act_ShootInteracitveTarget.ShareOne(sdata.roleShot); // 找到对应的武器的shootresult組件

            ValviTo.TV.BulletFlyingIn bulletFlying = actAtk.transform.parent.GetComponent<ValviTo.TV.BulletFlyingIn>();
            if (bulletFlying)
            {
                bulletFlying.enabled = true;
            }

            const float INTERACITVE_HIT_TIME = 0.4f;
            actAtk.ShootInteractiveTarget(aimCtrl.pointcrossTarget, INTERACITVE_HIT_TIME, soundMgr, () =>
            {
                in_flying_bullet_count = 1;
            });
        }
        else
        {
            // Calc shooting offset with power, weapon1 will be 0
            Vector3 deltaOffset = CalcShootingOffset();

            Vector3 dir_offset = new Vector3(sdata.targetWPos.x + deltaOffset.x, sdata.targetWPos.y + deltaOffset.y, sdata.targetWPos.z + deltaOffset.z);

            IEnumerator hit_ie = FlyingObject_BezierEllipse.RequestShoot(sdata, WPos, MIN_FLIGHTIME, MAX_FLIGHTIME, dir_offset, deltaOffset, () =>
                {
                    in_flying_bullet_count = 1;
                },
                CheckValidCollision,

                (m_curr_time, m_delta_time, m_result_tf, m_mr) =>
                {
                    if (this.fDetector)
                    {
                        float step = m_mr / (m_curr_time * 0.9f);
                        this.fDetector.SetRaySpeed(step);
                    }

                    mRoleAttack.OnFlying(m_curr_time, m_delta_time, m_result_tf, m_mr);
                    if (arrow != null)
                    {
                        arrow.transform.position = m_result_tf;
                    }

                    if (weaponSwitch)
                    {
                        weaponSwitch.OnFlying(sdata);
                    }
                });

            StartCoroutine(hit_ie);
        }

        bool in_flying = true;
        // wait for inflying over: exception, earlier than arrow move over

        while (in_flying == true)
        {
            yield return new WaitForSeconds(0.1f);
            if (in_flying_bullet_count == 1)
            {
                in_flying = false;
            }
        }

        bulletFlying = false;

        // Landed: the arrow takes the flight's hits to the targets.
        if (arrow != null)
        {
            arrow.keepTrans();
            arrow.Shoot(sdata, targetMgr, 1f, camTrack);
        }

        this.PostFire(sdata);
        if (postFire != null)
        {
            postFire(sdata);
        }
    }

    private void PostFire(ShootData data)
    {
        if (data != null)
        {
            if (data.pps.CalcultatedFinalUsageTime == Constants.MAX_BACKFORCE_POWER)
                this.cameraShakeEffect.StartShake(data.shake_value, data.shake_time);
            else
                this.cameraShakeEffect.StartShake(data.shake_value, 0f);

            this.cameraShakeEffect.shakeMinY = 0f;
            this.cameraShakeEffect.shakeMinX = 0;

            this.cameraShakeEffect.shakeMaxY = 360;
            this.cameraShakeEffect.shakeMaxX = this.cameraShakeEffect.shakeMaxY;
        }
    }

    /// <summary>
    /// 获取玩家目标的位置
    /// </summary>
    public Vector3 GetPlayerTargetPos()
    {
        return roughlyGetTarget(this.mArrowObj.transform.position, this.gunCamera.transform.forward).result_nowind;
    }

    /// <param name="fireStartPos">拉弓起始位置  俯视实际上是相机的位置 换算方式为相机位置+相机.forward*距离 黄汉升可以认为是他弓箭进行拉弓时箭来的位置</param>
    /// <param name="weaponType">弓箭类型</param>
    IEnumerator Fire_Machinegun(bool isInteractive, ShootResult_Raycast sr, Vector3 fireStartPos, Global.WeaponType weaponType, Action<ShootData> postFire)
    {
        return Fire_Machinegun(isInteractive, fireStartPos, weaponType, postFire);
    }

    // A burst: the arm's bullets of one shot leave one after another (each taking a bullet while
    // the magazine has one), every bullet a shot of its own; the last one ends the burst.
    IEnumerator Fire_Machinegun(bool isInteractive, Vector3 fireStartPos, Global.WeaponType weaponType, Action<ShootData> postFire)
    {
        for (int i = 1; i < armCtrl.bulletsInOneShoot && mCurPlayer.CheckStaminaAndTipping(); i++)
        {
            baseView.FireBall(1, null);
            StartCoroutine(Fire(fireStartPos, weaponType, statistic.addRound));
            yield return new WaitForSeconds(armCtrl.oneBulletShootDelay);
        }
        yield return Fire(fireStartPos, weaponType, postFire);
    }

    #endregion

    private void lookAtTarget(ShootData data)
    {
    }

    public void MoveToNextPos(Action OnComplete)
    {
        mFm.JumpField(this, OnComplete);
    }


    private void playSoundFx(VELVEREN.Sound.SoundEnum se, bool loop)
    {
        if (this.soundMgr != null)
        {
            const float DES = 0f;
            this.soundMgr.FadeIn(se, 0.5f, 1f, (float parm) =>
            {
                if (Mathf.Abs(parm - 1f) < DES)
                {
                    if (loop)
                    {
                        const float LOOP_DELAY_TIME = 0.1f;
                        PlaySoundFx(se, loop, false ? LOOP_DELAY_TIME : 0.0f);
                    }
                }
            }, true);
        }
    }

    private void PlaySoundFx(VELVEREN.Sound.SoundEnum se, bool loop, float delaySecs)
    {
        StartCoroutine(PlaySoundFxDelay(se, loop, delaySecs));
    }

    IEnumerator PlaySoundFxDelay(VELVEREN.Sound.SoundEnum se, bool loop, float delaySecs)
    {
        yield return new WaitForSeconds(delaySecs);

        playSoundFx(se, loop);
    }

    private void playSoundRandom(VELVEREN.Sound.SoundEnum se, bool loop)
    {
        if (soundMgr != null)
        {
            if (trackDic.ContainsKey(se))
            {
                trackDic[se] = UnityEngine.Random.Range(0, 2);
            }
            else
            {
                trackDic.Add(se, UnityEngine.Random.Range(0, 2));
            }
        }

        playSoundFx(se, loop);
    }

    public bool CheckDropTarget(ShootData shootData)
    {
        // Check the target that your solider shooted is dropped(out of view)
        bool dropped = false;

        if (shootData.pps.hited == true && shootData.pps.result_nowind != null)
        {
            Plane[] planes = GeometryUtility.CalculateFrustumPlanes(Camera.main);
            Vector3 hitPoint = shootData.pps.result_nowind;
            dropped = !GeometryUtility.TestPlanesAABB(planes, new UnityEngine.Bounds(hitPoint, new Vector3(0.01f, 0.01f, 0.01f)));
        }

        return dropped;
    }

    private void stopSoundRandom()
    {
        if (this.soundMgr != null)
        {
        }
    }

    private void stopSoundFx(VELVEREN.Sound.SoundEnum se)
    {
        if (this.soundMgr != null)
        {
            this.soundMgr.FadeOut(se, 0.5f, 1f, null);
        }
    }

    #region Public Shooter Method

    /// <summary>
    /// 重置弓箭射击至待命状态
    /// </summary>
    /// <param name="isCancelShoot">需要取消掉当前射击状态</param>
    public void PlayerOnReady(bool isCancelShoot, bool isNewRound = false, bool needFillBullets = false)
    {
        // 如果是换弹 则标记为正在装弹
        if (needFillBullets == true)
        {
            isFillingBullet = true;
        }

        // 弓箭为非Idle状态
        if (this.Status != Shoot_Status.Idle)
        {
            if (isCancelShoot)
            {
                this.Status = Shoot_Status.Idle;
            }

            // 检查距上次射箭的间隔
            float diff = 0f;
            if (!isNewRound)
            {
                diff = 0.5f - (Time.time - this.mLastTouchTime);
            }

            if (diff <= 0f)
            {
                this.OnShootReady();
            }
            else
            {
                OnShootReady();
            }
        }
        else
        {
            UIManagerment.ShowPanel<BaseShootView>();
        }
    }

    /// <summary>
    /// 让玩家元素骨骼复原
    /// </summary>
    public void ResetAvatarPose()
    {
        StartCoroutine(UtilDelayedCall(0.2f, () =>
        {
            if (armCtrl == null)
            {
                Debug.LogError("ResetAvatarPose: Why ArmController is null?");
                return;
            }
            armCtrl.Switch_Hend_Bone(Hand.LeftHand);
        }));
    }

    public void UpdateScopeCam()
    {
        if (scopeCam != null)
        {
            scopeCam.transform.rotation = gunCamera.transform.rotation;
            scopeCam.transform.localPosition = gunCamera.transform.localPosition;
        }
    }

    #endregion Public Shooter Method

    #region 准备回调

    private void OnReady()
    {
        if (input != null)
        {
            input.enabled = true;
        }

        if (isNewRound == true && !mCanShowTwoMonster)
        {
            mCanShowTwoMonster = true;
            base_battleView.ShowWaiting();
            StartCoroutine(UtilDelayedCall(0.6f, () =>
            {
                mCanShowTwoMonster = true;
                base_battleView.HideWaiting(() =>
                {
                    OnReady();
                });
            }));
        }
        else
        {
            base_battleView.ShowWaiting();
            StartCoroutine(UtilDelayedCall(0.3f, () =>
            {
                base_battleView.HideWaiting(() =>
                {
                });
            }));
        }
    }

    /// <summary>
    /// 设置弓箭为 待机状态下 瞄准准备
    /// </summary>
    private void OnShootReady()
    {
        //播放待机动画
        this.Status = Shoot_Status.Idle;
        this.aimStatus = Aiming_Status.None;

        if (FxShootReady != null)
        {
            FxShootReady.Reset(); // 準星復位(原來是影子)
        }

        if (GameData.Instance.loadMode == GameData.LoadMode.Arcade)
        {
            WeaponMgr.Instance.ArrowStatus(true);
            skillView.SetSkillReady(mCurPlayer);
        }

        Action ready = FinalReady;
        FinalReady = null;
        if (ready != null)
        {
            ready();
        }
    }

    private bool CheckNewObstacle()
    {
        bool bIsSameObstacle = false;
        if (!string.IsNullOrEmpty(this.obstacleName) && !string.IsNullOrEmpty(this._nextObstacleName))
        {
            // 新場景又會是這個地圖，不需要再載入
            if (this.obstacleName.Contains(this._nextObstacleName) ||
                (this.obstacleName == Constants.GUAN_YU_FIELD_NAME1 && _nextObstacleName == Constants.MF_ARCADE_FIELD_NAME1))
            {
                bIsSameObstacle = true;
                if (Debug.isDebugBuild)
                    Debug.Log("this.obstacleName = " + this.obstacleName);



            }
        }
        return bIsSameObstacle;
    }

    #endregion

    #region Public Common Function

    /// <summary>
    /// 初始化瞄鏡相機
    /// </summary>
    public void InitScopeCam(int weaponId)
    {
    }

    #endregion

    #region MonoBehaviour UnitySystemCallback
    void Update()
    {
        // 儲存當下箭的位置來計算方向
        if (!(this is ChangAn))
        {
            if (this.Status == Shoot_Status.Drawing || this.Status == Shoot_Status.Aiming)
            {
                float checkCrosshairStep = 0.1f;
                checkCrosshairStep = 0f;

                // 这个函数很费效能，执行这个的时候是瞄准的时候，这个函数执行的过程就是寻找瞄准器中能够被找到的打击目标。
                ShootResult_Raycast aim = this.roughlyGetTarget(this.mArrowObj.transform.position, this.gunCamera.transform.forward);
                if (aim.hited)
                {
                    aimCtrl.SetPosition(aim.result_nowind);
                    aimCtrl.pointcrossTarget = aim.target;
                }
                checkCrossHairDeltaTime += Time.deltaTime;
                if (checkCrossHairDeltaTime >= checkCrosshairStep)
                {
                    crosshairCtrl.UpdatePosition();
                    checkCrossHairDeltaTime = 0;
                }
            }
        }
    }

    private void CheckCrossHairFire()
    {
        if (btnCanFire)
        {
            canFire = true;
            return;
        }

        const float LONG_SHORK_TIME = 0.35f;

        float shortShork = LONG_SHORK_TIME;

        if (Status == Shoot_Status.Drawing && Input.GetMouseButtonDown(0))
        {
            var pos = Input.mousePosition;
            if (pos.y < Screen.height * 0.5f)
            {
                return;
            }

            float dif = Time.time - mTouchStep;
            if (dif > 0.1f)
            {
                mTouchStep = Time.time + 1;
                newCooldownTimer = Time.time + shortShork;
            }
            else
            {
                mTouchStep = Time.time;
            }
        }

        if (Status == Shoot_Status.Aiming && Input.GetMouseButton(0))
        {
            canFire = true;
        }
    }

    public void PressFireBtn(bool press)
    {
        if (cameraZoomInCor != null)
        {
            canFire = true;
            return;
        }

        if (Status == Shoot_Status.Idle)
        {
            return;
        }

        //長按按鈕提早響，按放開按鈕需延遲瞄準後才可射擊.

        if (!press)
        {
            canFire = btnCanFire = false;
            if (cameraZoomInCor == null && delaySetAimingCor == null)
            {
                const float LONG_SET_AIM_TIME = 0.3f;

                float setAimTime = LONG_SET_AIM_TIME;

                var t = DelaySetAiming(setAimTime); // 設為可瞄準射擊的最短時間
                delaySetAimingCor = StartCoroutine(t);
            }
        }
        else if (Status == Shoot_Status.Aiming)
        {
            canFire = btnCanFire = true;
        }
    }

    #endregion

    #region Skill Function
    /// <summary>
    /// 目前arrowManager仅在黄月英技能盾里边使用到，需要箭挪到某个位置隐藏，平时本身挂载着是隐藏的
    /// </summary>
    public ArrowManager arrowManager
    {
        get;
        private set;
    }


    #endregion

    private Shoot_Res_Status loadStatus;

    public PlayerInfo mCurPlayer
    {
        get;
        private set;
    }

    private TargetManager _targetMgr;
    public TargetManager targetMgr
    {
        get
        {
            return _targetMgr;
        }
    }

    [SerializeField]
    private Transform transBowRoot;

    [SerializeField]
    private Transform m_transCrosshairPos;

    private Transform m_transBowPos;

    [HideInInspector]
    public List<Transform> arrowParentList;

    private Transform m_transScopePos;

    private GameObject Go_Arrow;

    private float mDefaultDrawSpeed;
    private float mDefaultDrawTime;
    private float mDefaultShootTime;
    private float PullSpeed
    {
        get
        {
            return Mathf.Min(Time.time - mDefaultDrawTime, 1f);
        }
    }

    private float t_DrawBow
    {
        get
        {
            var bow = Time.time - this.mLastTouchTime;

            Debug.Log("Drawing btn duration " + bow + " t_DrawBowZoomIn " + t_DrawBowZoomIn);

            return Mathf.Min(this.mLastTouchTime == 0 ? 0f : Time.time - this.mLastTouchTime, t_DrawBowZoomIn);
        }
    }

    // A target stands under the crosshair.
    private bool VisionOk
    {
        get
        {
            return aimCtrl != null && aimCtrl.pointcrossTarget != null;
        }

    }

    /// <summary>
    /// 根据场景调整相机位置
    /// </summary>
    private void adjustCamera(string field_name, FieldDataDefine field_cfg)
    {
        // 戰場移到第二場景, 相機也需要附上移動,才能顯示土地的碎石子.
        if (field_name == Constants.HUANGZHONG_FIELD_NAME2)
        {
            if (field_cfg.damageArea.Count > 0)
            {
                // 選中太阿弓, 射程終點的方向往後移2格敵By,
                var deltaZ = (mCurPlayer.id - 2) * 6.3f;

                // 相機最遠可以退6格敵By.
                var maxDelta = field_cfg.damageArea[0].z * 0.1f * field_cfg.settedBySystemSize.z;
                deltaZ = Mathf.Min(deltaZ, maxDelta);

                MainCamera.Instance.transform.position += new Vector3(0, 0, -deltaZ);
            }
        }
        else
        {
            if (field_name == Constants.HUANYINGXIONG_FIELD_NAME && ResourcesManager.Instance.LoadStatus)
            {
                Debug.Log(Constants.HUANYINGXIONG_FIELD_NAME + " -> onTransform and Camera ====<1>=");

                if (mFm.startTransform1)
                    mFm.startTransform1.parent = MainCamera.Instance.transform;

                if (mFm.startTransform2)
                    mFm.startTransform2.parent = MainCamera.Instance.transform;
            }
        }
    }

    /// <summary>
    /// 設定關卡或角色
    /// </summary>
    public void SetPos(string field_name, FieldDataDefine field_cfg)
    {
        // 玩家
        if (MF_Living.OrcJaka)
            MF_Living.OrcJaka.OriginPosition = mFm.enemyRoot.transform.position;

        if (field_name.Contains(Constants.PLAY_SCENE_NAME_CJ))
        {
            // 設置長阪橋內容
            var go = Instantiate(mFm.changbanBridge);
            go.SetActive(true);
        }
        else if (field_name.Contains(Constants.PLAY_SCENE_NAME_WL))
        {
        }
        else if (field_name.Contains(Constants.PLAY_SCENE_NAME_SK))
        {
            mFm.InitBallSrcField();
        }
    }

    /// <summary>
    /// 呼叫AI,  产生戰場,關卡,角色 跟 玩家準備
    /// </summary>
    public void SetPlayer(GameType gameType, PlayerInfo player, FieldManager fm, BaseShootView view, Action done)
    {
        FinalReady += done;
        this.gameType = gameType;
        mCurPlayer = player;
        _targetMgr = TargetManager.Instance(null);
        mFm = fm;
        armCtrl.InitWeaponInfo(player.weaponID, player);
        WeaponDefine weapon = Global.GetWeaponDefine(player.weaponID);
        arrowManager = ArrowManager.getInstance(weapon.baseArrowID, Mathf.Max(weapon.clipCapcity, 1));
        //set enable
        gameObject.SetActive(true);
        StartAnimation();

        if (VELVEREN.Data.PlayerProxy.Instance.LocalForCoin)
        {
            SeedObject.Instance.LoadSeedData();
        }

        PlayerOnReady(true, true);
    }

    /// <summary>
    /// 左手右手骨骼缩放比例切换
    /// </summary>
    private void HandLike(Hand hand)
    {
        // 右手有问题，暂时关闭
        if (hand == Hand.RightHand)
            return;

        if (armCtrl == null)
        {
            Debug.LogError("HandLike: Why ArmController is null?");
            return;
        }

        if (mCurPlayer != null)
        {
            armCtrl.Switch_Hend_Bone(hand);
        }
        else
        {
            armCtrl.Switch_Hend_Bone(Hand.LeftHand);
        }
    }

    private void StartAnimation()
    {
        Debug.Log("StartAnimation Shoot");
        Application.UnloadUnusedAssets();

        this.aimCtrl = AimController.Instance;
        this.aimCtrl.Init();


        if (AW.Game.GameData.Instance.IsCardboard840 == true)
        {
            aimCtrl.radius = Format.WIDTH / 2;
        }

        aimCtrl.gameObject.SetActive(IsTouchScreenShoot == false);

        crosshairCtrl = CrosshairObject.Instance;
        CrosshairObject.Instance.Display(CrosshairObject.CrosshairState.Normal);

        switchHand(Global.DefaultHand);
    }

    private void CrosshairLoaded(UnityEngine.Object crosshair)
    {
        GameObject go = (GameObject)Instantiate(crosshair, Vector3.zero, Quaternion.identity);
        mFm.GetRayCastHit(new Vector3(0, Time.time, 0), Vector3.one);
        crosshairCtrl = go.GetComponent<CrosshairObject>();
        crosshairCtrl.Display(CrosshairObject.CrosshairState.Normal);
    }
    public void LoadArrow(int totalArrows, int arrowID)
    {
        this.mArrowObj.CheckCurWeaponType();
    }

    private void AddArrowToWeapon(ArrowObject arrow)
    {
    }
    public bool getNewOrResetArrow(bool hitted, EnvMaterials missTag, HitObjectType objType)
    {
        bool isAddArrow = false;
        if (this.arrowManager.arrowRemainCount != 0)
        {
            arrowManager.nextArrowSkin();
            getNewArrow();
            isAddArrow = true;
        }
        else
        {
            resetPreArrow();
        }
        return isAddArrow;
    }

    public void getNewArrow()
    {
        this.mArrowObj.EnableRenderer();
    }

    public void resetPreArrow()
    {
        this.mArrowObj.ResetTransform();
    }

    private void setSpecLayer(GameObject go, string layer_name)
    {
        if (go == null)
        {
            return;
        }
        for (int i = 0; i < go.transform.childCount; i++)
        {
            GameObject child = go.transform.GetChild(i).gameObject;
            child.layer = LayerMask.NameToLayer(layer_name);
            setSpecLayer(child, layer_name);
        }
    }

    private void JumpFieldAttendAnim(Shoot_Res_Status curStatus)
    {
        mFm.JumpFieldAttendAnim(curStatus);
    }

    private void Set_Load_Status(Shoot_Res_Status curStatus)
    {
        this.loadStatus = curStatus;
    }

    private void Clear_Load_Status(Shoot_Res_Status curStatus)
    {
        this.loadStatus = this.loadStatus & (~curStatus);
    }

    private ShootView mView;
    private Coroutine s_delayedCall;
    private Action OnAttendAnimEnd;
    /// <summary>
    /// 准备动画下，箭正在上弓的速度
    /// </summary>
    private void prepareBowAnimSpeed()
    {
        if (BowAnimator != null)
        {
            if (mCurPlayer != null)
            {
                this.BowAnimator.SetBool(sBool_isCombo, mCurPlayer.IsCombo);
                this.BowAnimator.SetInteger(sInt_iWeaponID, mArcadeWeaponBase.iWeaponID);
            }

            if (aimCtrl != null)
            {
                Vector3 p = aimCtrl.position * 2f;

                aimCtrl.normal = new Vector3(p.x / Format.WIDTH - 1f, p.y / Format.HEIGHT - 1f, 0);
                BowAnimator.SetFloat(Global.sFloat_TouchX, 0);
                BowAnimator.SetFloat(Global.sFloat_TouchY, 0);
            }
        }
    }

    /// <summary>
    /// 根据武器确定 拉弓上箭的时间
    /// </summary>
    public void InitCrosshairState()
    {
        mDefaultShootTime = 0.33f;
        mDefaultDrawTime = 0.5f;
        t_DrawBowZoomIn = 0.25f;
        mDefaultDrawSpeed = t_DrawBow;

        if (MF_Living.CallCount == 0)
        {
            this.weaponsDepotState = WeaponsDepotState.Enable; // 下次拉箭需要先把箭搭上弓
        }
    }

    public void OnChangeShotGun()
    {
        isShootReady = false;
    }

    public void SetCrossHairSpread(int paramID)
    {
    }

    #region Function Consideration






    private void OnReset()
    {
        if (this.mArrowObj != null)
        {
            this.mArrowObj.Reset();
        }

        mCurPlayer = new PlayerInfo(); // 角色數據
        this.mView = null;

        if (this.cameraShakeEffect != null)
        {
            this.cameraShakeEffect.Reset();
        }

        this.Status = Shoot_Status.Idle; // 狀態
        aimStatus = Aiming_Status.None;

        bulletFlying = false;
    }

    #endregion

    #region Play Bow Animation


    public void PlayBowAnimation(Bow_Anim ani_name)
    {
    }
    #endregion
}

public partial class Shooter
{
    /// <summary>
    /// 动画列表
    /// </summary>
    private static Dictionary<Bow_Anim, BOW_ANI_META> BOW_ANI = new Dictionary<Bow_Anim, BOW_ANI_META>();

    private const string sBool_isCombo = "isCombo";
    private const string sInt_iWeaponID = "iWeaponID";

    // The scene's parts of the shooter: the shot object, the arcade weapon, the bow's animator and
    // the views it drives.
    public RoleAttack mRoleAttack;
    public ArcadeWeaponBase mArcadeWeaponBase;
    public Animator BowAnimator;
    public WeaponSwitch weaponSwitch;
    public SniperScreenView base_sniperScreenView;
    public BattleView base_battleView;
    public SkillView skillView;

    // Every shot fired, round after round.
    public Statistic statistic = new Statistic();

    private GameType gameType;
    private bool mCanShowTwoMonster;
    private bool moster;
    private bool isNewRound;
    private Vector3 preFingerPosition;
    private float distanceLen;

    // Called once when the shooter is first ready to shoot.
    private event Action FinalReady;

    private IEnumerator UtilDelayedCall(float delay, Action action)
    {
        return _Util.DelayCallback(delay, action);
    }

    // The release: a drawn or aimed shot takes a bullet of the battle's magazine and fires, and
    // the shooter is ready again once the shot is over and the arm has reloaded; anything else is
    // a cancel.
    private MoveEndStatus AnimpationEventShootTrigger()
    {
        if (this.Status != Shoot_Status.Drawing && this.Status != Shoot_Status.Aiming)
        {
            return MoveEndStatus.Canceling;
        }
        this.Status = Shoot_Status.Loosing;
        baseView.FireBall(1, null);
        Action<ShootData> shotOver = data =>
        {
            statistic.addRound(data);
            armCtrl.OnReload();
            armCtrl.OnReday(() =>
            {
                camTrack.OnReset();
                OnShootReady();
            });
        };
        // An arm that fires several bullets a shot fires them as a burst.
        StartCoroutine(armCtrl.bulletsInOneShoot > 1
            ? Fire_Machinegun(false, this.mArrowObj.transform.position, Global.WeaponType.Machinegun, shotOver)
            : Fire(this.mArrowObj.transform.position, Global.WeaponType.Bow, shotOver));
        return MoveEndStatus.Loosing;
    }

    // A random drift of the aim, as wide as the shooter is unsteady.
    private Vector3 GetShootingOffest()
    {
        return UnityEngine.Random.insideUnitCircle * shootingStability;
    }

    // The drift left after drawing: a fully drawn shot (one second or more) goes straight.
    private Vector3 CalcShootingOffset()
    {
        return GetShootingOffest() * (1f - PullSpeed);
    }

    #region SubStruct
    /// <summary>
    /// Assortment the Hit-MapObject.
    ///  weapon1, and weapon2, only hit-enemy categroies.
    /// Target: enemy use RPG shooting, the simulated version is simple.
    /// </summary>
    private struct ShootResult_Raycast
    {
        public bool hited;
        public Vector3 result_nowind;
        public Vector3 result_wind;
        public string tag;
        public int layer;
        public TargetObject target;
    }

    //拉弓动画播放类型
    public enum DrawAnim
    {
        /// <summary>
        /// 正向播放动画
        /// </summary>
        Normal,

        /// <summary>
        /// 反向播放动画
        /// </summary>
        Reversely,
    }
    /// <summary>
    /// Batte动画元数据结构
    /// </summary>
    public class BOW_ANI_META
    {
        /// <summary>
        /// 动画名称
        /// </summary>
        public string n;
        /// <summary>
        /// 动画播放速度
        /// </summary>
        public float sp;
    }
   
    #endregion
}
