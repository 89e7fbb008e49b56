/*
 * Drives one enemy through walking, attacking and dying. OnInit must run before the first Update,
 * because Update calls into the FSMManager that InitFSM creates, and the path code needs the
 * NavMeshAgent and mediator that InitData fetches. Each frame, Update advances the state machine,
 * runs any doJob action and, while isFindingPath is set, steers the agent along the pathfinding
 * points or toward the player until it halts and switches to Attack. Hits and death arrive through
 * the hit and death overrides, which set dieState, stop the agent and enter the Die state, whose
 * callback drops the weapon.
 */
using Battle;
using Metaverse;
using UnityEngine;
using UnityEngine.AI;
using System.Collections;
using System.Collections.Generic;
using System;

/// <summary>
/// 敌方角色
/// </summary>
public class EnemyCtrl : AnimationPlayer
{

    #region public enums

    /// <summary>
    /// 敌方状态
    /// </summary>
    public enum EnemyStateAni
    {
        Move,
        Attack,
        SpecialAction,
        Die,
        InterimState,
        MaX,
    }

    /// <summary>
    /// 移动
    /// </summary>
    public enum MoveState
    {
        WalkFront,
        WalkSideRight,
        WalkSideLeft,
        RunFront,
        RunSideRight,
        RunSideLeft,
        JumpFront,
        JumpLeft,
        JumpRight,
    }

    /// <summary>
    /// 攻击
    /// </summary>
    public enum AttackState
    {
        StandAttackFront,
        StandAttackSideLeft,
        StandAttackSideRight
    }

    /// <summary>
    /// 攻击 动作（站立与蹲下）
    /// </summary>
    public enum AttackAction
    {
        Stand,
        Crouch,
    }

    /// <summary>
    /// 特殊行为
    /// </summary>
    public enum ActionState
    {
        None,
        ActionJump,
        ActionCrouch,
        Max,
    }

    /// <summary>
    /// 死亡
    /// </summary>
    public enum DieState
    {
        DieFront,
        DieBack
    }

    /// <summary>
    /// 命中部位
    /// </summary>
    public enum HitPos
    {
        None,
        HitHead,//击中头部(头跟爆头)
        HitBody,//击中身体
    }

    #endregion

    #region public variable

    /// <summary>
    /// OnInit overwrites this with GetComponent&lt;Animator&gt;, so any inspector value is replaced
    /// once OnInit runs.
    /// </summary>
    [SerializeField] private Animator mAnimator;

    [HideInInspector] public FSMManager fsmManager;

    private NavMeshAgent navAgent;

    /// <summary>
    /// Only death sets this; once true, path steering, RotateToward loops and AttackDetection stop
    /// acting.
    /// </summary>
    private bool isDie;

    /// <summary>
    /// Radius that InitData sets to 3, within which a path point counts as reached.
    /// </summary>
    private float minDistance;

    [HideInInspector] public float attackInterval;

    [HideInInspector] public int repeatCount;

    /// <summary>
    /// Index of the path point being walked toward; it only increases and stops at the last point.
    /// </summary>
    private int pathIndex;

    public Transform weaponTrans;

    public Transform defenseTrans;

    private int index = 0;

    /// <summary>
    /// While true, Update steers every frame; this class only clears it (on arrival, on a surviving
    /// hit and on death).
    /// </summary>
    [HideInInspector] public bool isFindingPath;

    private ShootMediator mMediator;

    private float attackRadius;

    private Vector3 playerPos;

    private float angleOfView;

    private bool attackEnable;

    /// <summary>
    /// Picks the death animation bool: death appends "IsDie" to its name, so HitHead gives
    /// "HitHeadIsDie".
    /// </summary>
    [HideInInspector] public HitPos dieState;

    [HideInInspector] public ActionState actionState;

    //目标移动速度
    private float walkSpeed;

    [SerializeField] private Transform parentTrans;

    // The points the enemy walks before it attacks (none: it makes straight for the player).
    public EnemyPathfinding pathfinding;

    public bool isRotate;

    /// <summary>
    /// Per-frame action that Update runs after the FSM; death clears it.
    /// </summary>
    Action doJob;

    private bool lookAtPoint = false;

    private ParticleSystem[] muzzleEffects;

    #endregion

    #region Lifecircle
    // Start is called before the first frame update
    void Start()
    {
    }

    /// <summary>
    /// The FSM is built before InitData, so the agent, mediator and distances are still unset when
    /// FSMManager.OnInit receives this controller.
    /// </summary>
    public void OnInit()
    {
        mAnimator = this.GetComponent<Animator>();
        //初始化fsm状态
        InitFSM();
        //初始化敌人的数据
        InitData();
    }
    /// <summary>
    /// 初始化 FSM 状态
    /// </summary>
    private void InitFSM()
    {
        fsmManager = new FSMManager();
        fsmManager.OnInit(this);
    }

    private void InitData()
    {
        navAgent = GetComponent<NavMeshAgent>();
        pathIndex = 0;
        minDistance = 3.0f;
        isDie = false;
        walkSpeed = 1;
        repeatCount = 0;

        attackInterval = 0;
        actionState = ActionState.None;

        // playerPos is seeded here and later replaced by SetTrackTarget or GetAttack.
        mMediator = GameConfig.Instance.mMediator;
        attackRadius = 3;
        angleOfView = 90;
        playerPos = mMediator.GetPlayerPos();
        attackEnable = true;
    }

    public void SetTrackTarget(Vector3 endPos)
    {
        playerPos = endPos;
    }

    void Update()
    {
        fsmManager.OnStay();

        if (doJob != null)
            doJob();

        if (isFindingPath)
            OnPathFinding();
    }

    #endregion

    #region 寻路

    private void OnPathFinding()
    {
        SetNextPathPoint();
    }


    private void SetNextPathPoint()
    {
        if (!isDie)
        {
            // The path points are walked in order, each left once the enemy is within minDistance
            // of it; the enemy attacks from the last one (or from one marked attackNextPoint).
            List<PathPointInfo> points = pathfinding != null ? pathfinding.GetAttackPoints : null;
            // hasPoints is false with no pathfinding, no list, or pathIndex past the end, and the
            // agent then heads straight for playerPos.
            bool hasPoints = points != null && pathIndex < points.Count;
            bool atPoint = hasPoints && Vector3.Distance(navAgent.transform.position, points[pathIndex].postion) <= minDistance;
            // Example with three points: within 3 units of point 0 (not attackNextPoint),
            // pathIndex becomes 1 and atPoint is reset, so this frame the agent heads on to point
            // 1; at point 2, the last, atPoint stays true and the enemy attacks.
            if (atPoint && !points[pathIndex].attackNextPoint && pathIndex < points.Count - 1)
            {
                pathIndex++;
                atPoint = false;
            }
            // Within attackRadius (3 units) the agent halts and isFindingPath is cleared, so the
            // switch to Attack fires once rather than every frame. The enemy then turns to the player.
            if (atPoint || !hasPoints && Vector3.Distance(navAgent.transform.position, playerPos) <= attackRadius)
            {
                // Because && binds before ||, the distance-to-player test counts only when there
                // are no path points.
                navAgent.speed = 0;
                isFindingPath = false;
                StartCoroutine(RotateToward(playerPos, navAgent.transform, true));
                fsmManager.ChangeState((sbyte)EnemyCtrl.EnemyStateAni.Attack);
            }
            else
            {
                // The agent is re-enabled here because hit and death disable it; with
                // updateRotation off, the agent's movement does not turn the body, so facing is
                // left to RotateToward.
                navAgent.enabled = true;
                navAgent.speed = walkSpeed;
                navAgent.updateRotation = false;
                // The destination is set again on every frame that steering runs.
                navAgent.SetDestination(hasPoints ? points[pathIndex].postion : playerPos);
            }
        }
        else
        {
            navAgent.speed = 0;
            isFindingPath = false;
        }
    }

    #endregion

    #region 旋转朝向指定方向

    /// <summary>
    /// <para> description: 旋转到指定方向</para>
    /// </summary>
    /// <param name="target"></param>
    /// <param name="mTrans"></param>
    /// <param name="isTowardZ">以Z轴是否重合为标准</param>
    /// <returns></returns>
    IEnumerator RotateToward(Vector3 target, Transform mTrans, bool isTowardZ, Action callBack = null)
    {
        //计算出朝向目标的方向
        Vector3 faceDir = (target - mTrans.position);
        // With isTowardZ set, the height difference is dropped, so the turn is only about the
        // vertical axis.
        if (isTowardZ) faceDir.y = 0;
        faceDir = faceDir.normalized;

        Vector3 currentDir = mTrans.forward.normalized;

        float angle = Vector3.Angle(faceDir, currentDir);
        // Stops within 2 degrees; death ends the loop early and also skips the callback.
        while (angle > 2 && !isDie)//正负2度
        {
            // 在两个方向之间维持性地过渡
            Vector3 newDir = Vector3.Lerp(mTrans.forward, faceDir, Time.deltaTime * 4);
            // Each frame moves forward deltaTime*4 of the way to the target direction, about 7% at
            // 60 fps, so the turn slows as the gap closes.
            mTrans.rotation = Quaternion.LookRotation(newDir);
            yield return null;

            // Recomputed after each frame, since the transform may move while turning.
            faceDir = (target - mTrans.position);
            if (isTowardZ) faceDir.y = 0;
            faceDir = faceDir.normalized;
            currentDir = mTrans.forward.normalized;
            angle = Vector3.Angle(faceDir, currentDir);
        }

        if (!isDie)
            callBack?.Invoke();
    }
    #endregion

    #region 攻击动作

    //简易版检测真正攻击范围
    private void EnterAttack()
    {
        fsmManager.ChangeState((sbyte)EnemyCtrl.EnemyStateAni.SpecialAction);
    }

    private void LookAtPoint()
    {
        Vector3 pointDir = mMediator.mainCamera.transform.position - weaponTrans.position - new Vector3(0.01f, 0.01f, 0.01f);
        // Each call blends the weapon's rotation 8*deltaTime of the way toward facing the main
        // camera.
        weaponTrans.rotation = Quaternion.Lerp(weaponTrans.rotation, Quaternion.LookRotation(pointDir.normalized), Time.deltaTime * 8);
    }

    /// <summary>
    /// Refreshes playerPos from the mediator and picks a stand attack from where the player lies on
    /// the ground plane relative to the facing; the random pick is always overwritten by the
    /// branches below.
    /// </summary>
    public AttackState GetAttack()
    {
        AttackState result;
        if (mMediator == null) mMediator = GameConfig.Instance.mMediator;
        playerPos = mMediator.GetPlayerPos();
        result = UnityEngine.Random.Range(0, 10) > 5 ? EnemyCtrl.AttackState.StandAttackFront : EnemyCtrl.AttackState.StandAttackSideLeft;
        Vector2 target = new Vector2(playerPos.x, playerPos.z);
        Vector2 aiPos = new Vector2(navAgent.transform.position.x, navAgent.transform.position.z);
        Vector2 toTarget = (target - aiPos).normalized; //攻击目标方向
        float dot = Vector2.Dot(toTarget, new Vector2(navAgent.transform.forward.x, navAgent.transform.forward.z));
        // For a level enemy, a dot above 0.8 means the player is within about 37 degrees of
        // straight ahead.
        if (dot > 0.8) result = AttackState.StandAttackFront;
        else
        {
            // Example: facing +z with the player along +x gives toTarget (1,0), perpendicular
            // (0,1) and dotRight 1, so StandAttackSideLeft.
            Vector2 perptoTarget = Vector2.Perpendicular(toTarget);
            //根据attackPose 设置攻击状态
            float dotRight = Vector2.Dot(perptoTarget, new Vector2(navAgent.transform.forward.x, navAgent.transform.forward.z).normalized);

            if (dotRight > 0)
                result = EnemyCtrl.AttackState.StandAttackSideLeft;
            else
                result = EnemyCtrl.AttackState.StandAttackSideRight;
        }
        return result;
    }


    #endregion

    #region 动作

    /// <summary>
    /// Reads HitPoints[0], so the list must not be empty; "close" maps to None, "head" to HitHead
    /// and anything else to HitBody.
    /// </summary>
    protected override float hit(ShootResult sr, ShootData data, int life)
    {
        //如果 hitpoint为 close就是 None 头为 head 其他为 body
        HitPos hitPos = sr.HitPoints[0] == "close" ? HitPos.None : sr.HitPoints[0] == "head" ? HitPos.HitHead : HitPos.HitBody;
        //range string  close. near. medium. far 
        if (life <= 0 && (sr.Range == "close" || hitPos == HitPos.HitHead))
        {
            // A killing shot at close range or to the head sets None, so if defenseTrans exists,
            // death takes the head-shot branch.
            dieState = HitPos.None;
            death(null, null);
            return 0.2f;

        }
        // Range(0,10) yields 0 to 9, so 6 to 9 (4 in 10) give HitHead and the rest HitBody.
        int result = UnityEngine.Random.Range(0, 10);
        dieState = result > 5 ? HitPos.HitHead : HitPos.HitBody;
        if (life <= 0)
        {
            death(sr, data);
            return 0.2f;
        }
        // A surviving hit halts the enemy; SetNextPathPoint re-enables the agent only if
        // isFindingPath is set again.
        isFindingPath = false;
        navAgent.enabled = false;
        mMediator.ShootHitCountChange(false);

        return 0.2f;
    }


    protected override float death(ShootResult sr, ShootData data)
    {
        // Cleared first so that from this frame on Update runs no doJob and no steering.
        doJob = null;
        isDie = true;
        isFindingPath = false;
        navAgent.enabled = false;
        fsmManager.ChangeState((sbyte)EnemyStateAni.Die, OnDie);
        //死亡的效果（或掉落 or 回收）
        if (defenseTrans && dieState == HitPos.HitBody)
        {
            // Body death: a Rigidbody is added and pushed along world -x with an impulse of 10.
            defenseTrans.gameObject.AddComponent<Rigidbody>();
            //获取 vector3 反向的力
            defenseTrans.GetComponent<Rigidbody>().AddForce(Vector3.left * 10, ForceMode.Impulse);

        }
        else if (defenseTrans && dieState == HitPos.None)//正面爆头
        {
            //箭头朝向 爆头的子弹发射方向
            #region 子弹的发射方向

            Vector3 jinFront = mMediator.mainCamera.transform.position;
            Vector3 jinVector = mMediator.mainCamera.transform.forward;
            #endregion

            Debug.DrawRay(defenseTrans.position, defenseTrans.forward, Color.yellow);


            float distance = (Vector3.Distance(defenseTrans.position, jinFront));

            Quaternion q = Quaternion.LookRotation(jinVector);

            // A single blend, not per frame: at 60 fps and 2 units away, t is 1/60*2*30 = 1, and
            // Lerp clamps t to 1, so the turn completes at once.
            defenseTrans.rotation = Quaternion.Lerp(defenseTrans.rotation, q, Time.deltaTime * distance * 30);

            Debug.DrawRay(defenseTrans.position, defenseTrans.forward, Color.green);
        }
        // Sets "NoneIsDie", "HitHeadIsDie" or "HitBodyIsDie".
        mAnimator.SetBool(string.Concat(dieState.ToString(), "IsDie"), true);
        mMediator.ShootHitCountChange(true);

        return 20f;
    }

    #endregion

    /// <summary>
    /// Passed as the callback of the Die state change.
    /// </summary>
    private void OnDie()
    {
        FreeFall(weaponTrans);
    }
    #region 死亡动作

    // The weapon leaves the dead hand and falls.
    private void FreeFall(Transform trans)
    {
        if (trans == null)
            return;
        // Keeping the world pose lets the weapon fall from where it was held; an existing
        // Rigidbody is reused.
        trans.SetParent(null, true);
        Rigidbody body = trans.GetComponent<Rigidbody>() ?? trans.gameObject.AddComponent<Rigidbody>();
        body.isKinematic = false;
        body.useGravity = true;
    }
    #endregion 

    #region 攻击检测
    // The strike reaches the player unless a background object stands between the weapon and the
    // player: the battle takes the damage (a fifth of a full life) off the player and counts the
    // striker gone from the round, and it leaves.
    public void AttackDetection()
    {
        if (isDie || mMediator == null || mMediator.onPlayerBeAttack == null)
            return;
        // The obstacle test runs only when both transforms are set: it casts from the weapon
        // toward the stored playerPos over the full distance, against the Background layer only.
        if (weaponTrans != null && defenseTrans != null && CheckObstacle(playerPos - weaponTrans.position, Vector3.Distance(playerPos, weaponTrans.position)))
            return;
        mMediator.onPlayerBeAttack(GetDamageValue(null, (int)StaticConstants.maxHp), true);
        // The striker removes its own GameObject right after the damage is applied.
        Destroy(gameObject);
    }
    //通过 Raycast  求出怪物手到爆头之间是否有碰撞体
    private bool CheckObstacle(Vector3 direction, float distance)
    {

        bool obstacle = false;
        RaycastHit raycastHit;
        int layerMask = LayerMask.GetMask("Background");

        // This cast only logs and draws what it hits; the second cast alone decides the result.
        if (Physics.Raycast(weaponTrans.position, Mathf.Min(distance, 1.5f) * defenseTrans.position - weaponTrans.position, out raycastHit, distance, layerMask))
        {
            Debug.LogError("raycastHit.collider.name     " + raycastHit.collider.name);
            Debug.DrawRay(Vector3.right, raycastHit.point.normalized, Color.red);
        }


        // True when a Background collider lies within distance along direction.
        if (Physics.Raycast(weaponTrans.position, direction, out raycastHit, distance, layerMask))
        {
            obstacle = true;
        }
        else
        {
            obstacle = false;
        }
        return obstacle;
    }
    #endregion
    #region  技能代码
    public void StopImmediate()
    {
        // Guards the case where OnInit has not fetched the agent; isFindingPath is left as is.
        if (navAgent)
        {
            navAgent.speed = 0;
            navAgent.isStopped = true;
        }
    }

    #endregion

    #region 播放特效动作

    private void PlayAttackFx()
    {
        // Looked up once: children whose names begin with "muzzle" in any case; if none match, an
        // empty array is cached and nothing plays.
        if (muzzleEffects == null)
        {
            List<ParticleSystem> list = new List<ParticleSystem>();
            foreach (ParticleSystem particleSystem in GetComponentsInChildren<ParticleSystem>())
            {
                if (particleSystem.gameObject.name.ToLower().StartsWith("muzzle"))
                    list.Add(particleSystem);
            }

            muzzleEffects = list.ToArray();
        }

        if(muzzleEffects.Length>0)
            muzzleEffects[UnityEngine.Random.Range(0,muzzleEffects.Length)].Play();
    }
    #endregion

    #region 工具类

    public int GetDamageValue(ShootResult sr, int m_life)
    {
        // Integer division, e.g. 100 gives 20 and 104 also 20; sr is not used.
        return m_life / 5;
    }

    private void GetAniClipByName()
    {
    }
    #endregion

}
