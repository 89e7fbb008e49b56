/*
 * Moves the shot camera from the arrow head toward a point along the shot, keeping it above the
 * highest ground it passes and turning it toward its goal. It then shakes or glides it after a
 * miss and plays hit sounds and pooled hit effects. The shot-data OnTrackEx picks Follow or
 * FollowHalf and starts the move only while the camera is idle. The second OnTrackEx reworks
 * start, target and heights for that method and restarts the move through coMoveUpdate.
 * OnCollision sets the depth limit and shows the hit effect. The end of coUpdateMiss raises
 * CameraTrackFinished, and the routines share curStatus, m_trackMethod and m_moveTime until OnMiss
 * or OnReset returns the camera to idle.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public partial class LocalMoveCamera : MonoBehaviour, IGameCamera
{
    /// <summary>
    /// None together with an Invalid m_trackMethod is the only state in which the shot-data
    /// OnTrackEx starts a track; Track lasts while the camera moves, and Focus is set once a move
    /// ends with the status still Track.
    /// </summary>
    private enum status
    {
        None = 0,
        Track,  // 计算飞镖阶段
        Focus   // 跟随飞镖阶段
    }

    /// <summary>
    /// The shot-data OnTrackEx sets Follow or FollowHalf; the second OnTrackEx, coMoveUpdate and
    /// OnCollision branch on it, and OnMiss puts it back to Invalid.
    /// </summary>
    private enum TrackMethod
    {
        Invalid = 0,
        FollowHalf,     //================ 跟随到目标一半位置
        Follow,         //================ 跟随到目标为止
        Look            //================ 远方镜头放大
    }

    private status curStatus;
    /// <summary>
    /// m_startPos is where a move begins, m_midPos the point the camera travels toward and faces,
    /// and m_targetPos the shot's destination.
    /// </summary>
    private Vector3 m_startPos;
    private Vector3 m_midPos;
    private Vector3 m_targetPos;

    /// <summary>
    /// Depth used by coMoveUpdateFollow for its mid point. It is the arrow front's z on a hit, less
    /// the board thickness for head materials, or the clamped max height passed to the second
    /// OnTrackEx.
    /// </summary>
    private float m_maxTrackerZ;

    private Transform m_trans;
    private Transform m_arrowHeadTrans;
    private TrackMethod m_trackMethod;
    private Camera m_camera;
    /// <summary>
    /// Added to the arrow head's z, not its y, at the start of each follow move; coMoveUpdate, the
    /// Look case and OnReset set it to CameraBottom.
    /// </summary>
    private float m_startAddHeight;
    private float m_startSide_MinRange;
    private float m_startSideRange;
    /// <summary>
    /// Raises the final point of coMoveUpdate1; OnReset sets it to 0.
    /// </summary>
    private float m_destAddHeight;
    [SerializeField] private float m_destSideRange;
    /// <summary>
    /// Slerped by coMoveUpdateLook from m_targetPos toward m_windPos.
    /// </summary>
    private Vector3 m_lastLookAtPos;
    private Vector3 m_direction;
    private float m_targetLength;
    private Vector3 m_windPos;
    /// <summary>
    /// Clock of the current move. The follow routines and coMoveUpdateLook each add the frame's
    /// delta to it, so while they run together it grows by two deltas per frame.
    /// </summary>
    private float m_moveTime;
    private long m_id;
    /// <summary>
    /// Highest ground seen under the camera during the current follow move, reset to 0 when a move
    /// starts.
    /// </summary>
    private float m_fGroundMaxHeight;
    /// <summary>
    /// Holds only the last follow routine started, which is all OnReset stops; coMoveUpdateLook and
    /// coMoveUpdate1 are never stored here.
    /// </summary>
    private Coroutine CorTrack;   // 弓箭攝影機 Coroutine
    private Vector3 original_world_Pos;

    [HideInInspector]
    public System.Action CameraTrackFinished;

    //==== 命中特效
    Dictionary<EnvMaterials, DelayDisable[]> Fx_Dic;
    /// <summary>
    /// Fx_Dic pools FX_CAP copies of each loaded effect, 2 for Eye and Coin; OnCollision only ever
    /// uses slot 0.
    /// </summary>
    const int FX_CAP = 5;
    /// <summary>
    /// Loaded prefab per material; OnCollision instantiates the Def entry when a slot is empty.
    /// </summary>
    private Dictionary<EnvMaterials, GameObject> mPrefabDict;

    /// <summary>
    /// When true, coMoveUpdate starts the follow routines and followFlow keeps turning toward the
    /// arrow; when false, coMoveUpdate1 runs instead.
    /// </summary>
    private bool _followActive;
    /// <summary>
    /// The start pose is kept for OnReset, and MinGroundHeight is kept as the base the second
    /// OnTrackEx scales from.
    /// </summary>
    private void Awake()
    {
        CameraTrackFinished = null;
        m_camera = GetComponent<Camera>();
        original_world_Pos = transform.position;
        original_Rot = transform.rotation;
        m_baseGroundHeight = MinGroundHeight;
    }

    private Quaternion original_Rot;

    /// <summary>
    /// Recreates both tables before loading, and they fill in only as each asynchronous load
    /// completes.
    /// </summary>
    public void loadEnvCollisionFx(GameType gameType)
    {
        Fx_Dic = new Dictionary<EnvMaterials, DelayDisable[]>();
        mPrefabDict = new Dictionary<EnvMaterials, GameObject>();
        LoadEnvCollisionFXFromPool();
    }

    private void OnDestroy()
    {
    }

    /// <summary>
    /// Only entries of env_material_shape_cfg whose file name is exactly "Def" are loaded; any
    /// other entry is skipped with a loading-text note. Each load runs as its own coroutine and
    /// ends in asyncCB.
    /// </summary>
    void LoadEnvCollisionFXFromPool()
    {
        System.Action<GameObject, string, EnvMaterials> // ======== 各類模型 Preload 完成 CallBack ========= 
            asyncCB = (GameObject o, string fn, EnvMaterials em) =>
            {
                if (o == null)
                {
                    // 由於 CallBack 結束後，loading 進度條才會更新，
                    // 所以若 CallBack 結束前又要 Loading 下一個 Asset，
                    // 會發生進度條沒有被重設問題，所以這裡傳一個 null 值進度條才會被重設回去。
                    GameAgent.ChangeLoadingText(string.Format("AsyncRes => Failed:{0}", fn), null);
                    Debug.Log(string.Format("AsyncRes => Failed:{0}", fn));
                    return;
                }

                Debug.Log(string.Format("AsyncRes => Finished:{0}", fn));

                // A second entry for the same material replaces both the prefab and its pool.
                mPrefabDict[em] = o;

                // For example, Eye or Coin gets 2 copies and every other material gets 5.
                int count = FX_CAP;
                if (em == EnvMaterials.Eye || em == EnvMaterials.Coin)
                    count = 2;
                Fx_Dic[em] = new DelayDisable[count];
                for (int i = 0; i < count; ++i)
                {
                    // Copies go under the current view's transform and are sized Tiny, or Normal
                    // for Eye and Coin.
                    GameObject go = GameMngr.GameObjectInstantiate(o, GetCurrentView().transform());
                    go.RendererCenter(size: (em != EnvMaterials.Eye && em != EnvMaterials.Coin) ? ObjectSize.Tiny : ObjectSize.Normal);
                    Fx_Dic[em][i] = go.GetComponent<DelayDisable>();
                }
            };

        System.Collections.Generic.List<HitEnv> hititem_list = GameMngr.env_material_shape_cfg;
        foreach (var item in hititem_list)
        {
            string filename = item.Key;
            EnvMaterials em = item.Value;

            const string DEF = "Def";
            if (filename != DEF)
            {
                GameAgent.ChangeLoadingText("Skipped Def=>" + filename);
                continue;
            }

            OutputAgent.Debug(string.Format("[HIT_FX][LOAD_FX]filename:{0} em:{1}", filename, em), this);
            StartCoroutine(AsyncRes(filename, em, null, asyncCB));
        }
    }

    /// <summary>
    /// Loads the prefab from Resources under Hit/Materials and reports progress each frame when a
    /// progress action is given. It then calls callback once, with the prefab or with null when the
    /// asset is missing or not a GameObject.
    /// </summary>
    private IEnumerator AsyncRes(
        string file_name, 
        EnvMaterials evnMat, 
        System.Action<float> progress, 
        System.Action<GameObject, string, EnvMaterials> callback)
    {
        ResourceRequest resRequest = Resources.LoadAsync<GameObject>(string.Format("Hit/Materials/{0}", file_name));
        while (!resRequest.isDone)
        {
            progress?.Invoke(resRequest.progress);
            yield return null;
        }

        GameObject loaded = resRequest.asset as GameObject;
        if (loaded != null)
        {
            callback(loaded, file_name, evnMat);
        }
        else
        {
            callback(null, file_name, evnMat);
        }
    }
    
    public Camera curCamera { get { return m_camera; } }
    public void OnTrackEx(
            ShootData data, 
            Transform arrowHeadTrans, 
            TargetManager targetMgr, 
            TargetObject target, 
            bool followActive)
    {
        // A new track starts only while idle, so a second shot before OnMiss or OnReset is
        // ignored.
        if (m_trackMethod == TrackMethod.Invalid && curStatus == status.None)
        {
            quarolio.GoalDataDefine goal = target != null ? targetMgr.GetGoalConfig(target.m_nGoalID) : null;
            _followActive = followActive;
            m_arrowHeadTrans = arrowHeadTrans;
            // Target and wind take the same point here, so coMoveUpdateLook holds m_lastLookAtPos
            // still for this track.
            m_targetPos = m_windPos = data.fireDestPos;
            m_moveTime = 0;
            m_trackTime = GetMiddleGround(arrowHeadTrans.position, m_targetPos);
            curStatus = status.Track;

            // A goal of size Small or larger gets Follow; no goal, or a smaller one, gets
            // FollowHalf.
            if (goal != null && (goal.goalTargetSize >= GoalTargetSize.Small))
            {
                m_trackMethod = TrackMethod.Follow;
                CorTrack = StartCoroutine(coMoveUpdateFollow());
            }
            else
            {
                m_trackMethod = TrackMethod.FollowHalf;
                CorTrack = StartCoroutine(coMoveUpdateFollowHalf());
            }

            // Runs next to the chosen follow routine; whichever ends first with the status still
            // Track sets Focus.
            StartCoroutine(coMoveUpdateLook());
        }
    }

    /// <summary>
    /// Moves the camera from the arrow head toward the midpoint of start and target over
    /// m_trackTime, slerping its rotation toward that point by the same ratio.
    /// </summary>
    private IEnumerator coMoveUpdateFollowHalf()
    {
        Transform transform = m_camera.transform;
        // Parenting, zeroing and then unparenting places the camera exactly at the arrow head's
        // world position and rotation.
        transform.SetParent(m_arrowHeadTrans);
        transform.localPosition = Vector3.zero;
        transform.localRotation = Quaternion.identity;
        transform.SetParent(null);
        m_startPos = transform.position;
        m_midPos = Vector3.Lerp(m_startPos, m_targetPos, 0.5f);

        m_fGroundMaxHeight = 0;
        float m_fGroundHeight = 0;
        float sqrResd = 0;
        // Squared length of the whole shot, compared below with the remaining distance to the mid
        // point.
        float m_mag_sqr = (m_targetPos - m_startPos).sqrMagnitude;
        Vector3 m_posToArrow = Vector3.zero;

        while (true)
        {
            m_moveTime += Time.deltaTime;

            // The start of the slerp follows the arrow head each frame, offset along z by
            // m_startAddHeight.
            Vector3 vector = new Vector3(m_arrowHeadTrans.position.x,
                    m_arrowHeadTrans.position.y, m_arrowHeadTrans.position.z + m_startAddHeight);

            float ratio = m_moveTime / m_trackTime;
            if (ratio > 1)
                break;

            transform.position = Vector3.Slerp(vector, m_midPos, ratio);

            m_posToArrow = m_midPos - transform.position;
            m_fGroundHeight = transform.position.y - CameraBottom;

            GroundPerception hit = ShootUtility.GetMaxHeightGround(transform.position, m_arrowHeadTrans.localRotation);
            if (null != hit && hit.normalHit.height > m_fGroundMaxHeight)
                m_fGroundMaxHeight = hit.normalHit.height;

            if (m_fGroundMaxHeight > 0)
            {
                m_posToArrow = m_midPos - transform.position;

                m_fGroundHeight = transform.position.y - CameraBottom;

                // For example, with the mid point (0, 3, 4) away and a shot length of 10, sqrResd
                // is 25 - 100 = -75. The slope height is then √75 × 3/4 ≈ 6.5; the clamp runs only
                // while the camera is nearer the mid point than the shot length.
                sqrResd = m_posToArrow.sqrMagnitude - m_mag_sqr;
                if (sqrResd < 0)
                {
                    //计算目标物高度 = 当前距离 * 弓角度的tan
                    float angleHeight = Mathf.Sqrt(-sqrResd) * m_posToArrow.y / Mathf.Sqrt(m_posToArrow.z * m_posToArrow.z + m_posToArrow.x * m_posToArrow.x);
                    float height = m_fGroundHeight + angleHeight;
                    // When the height above CameraBottom plus that slope height is below the
                    // highest ground, y becomes that ground height minus the slope height.
                    if (height < m_fGroundMaxHeight)
                    {
                        m_fGroundHeight = m_fGroundMaxHeight - angleHeight;
                        Vector3 pos = transform.position;
                        pos.y = m_fGroundHeight;
                        transform.position = pos;
                    }
                }
            }

            Quaternion rotation = Quaternion.LookRotation(forward: m_posToArrow, upwards: Vector3.up);
            // Turning by the slerp ratio lets the rotation reach the face-the-mid-point direction
            // gradually instead of snapping.
            transform.rotation = Quaternion.Slerp(a: transform.rotation, b: rotation, t: ratio);
            yield return null;
        }
        // Snaps to face the mid point and focuses only if nothing (a miss, a reset) changed the
        // status during the move.
        if (curStatus == status.Track)
        {
            m_posToArrow = m_midPos - transform.position;
            transform.rotation = Quaternion.LookRotation(forward: m_posToArrow, upwards: Vector3.up);
            curStatus = status.Focus;
        }
    }

    /// <summary>
    /// Like FollowHalf, but the mid point comes from m_maxTrackerZ and m_windPos. The camera faces
    /// it outright each frame, and the routine never sets Focus itself.
    /// </summary>
    private IEnumerator coMoveUpdateFollow()
    {
        Transform trans = m_camera.transform;
        trans.SetParent(m_arrowHeadTrans);
        trans.localPosition = Vector3.zero;
        trans.localRotation = Quaternion.identity;
        trans.SetParent(null);
        m_startPos = trans.position;
        // set camera position
        Plane plane = new Plane(Vector3.back, m_maxTrackerZ);
        Ray ray = new Ray(Vector3.zero, Vector3.back);
        float depth = 1;
        if (plane.Raycast(ray, out depth))
        {
            ray.direction = Vector3.right;
            plane = new Plane(Vector3.right, m_windPos);
            // The second plane is x = m_windPos.x, hit along +x only when that x is positive. Its
            // distance becomes the mid point's z: wind (3, 1, 40) gives (3, 1, 3).
            if (plane.Raycast(ray, out depth))
            {
                m_midPos = new Vector3(m_windPos.x, m_windPos.y, depth);
            }
            else
            {
                m_midPos = m_windPos;
            }
        }
        else
        {
            m_midPos = m_windPos;
        }

        m_fGroundMaxHeight = 0;
        float m_fGroundHeight = 0;
        float sqrResd = 0;
        float m_mag_sqr = (m_targetPos - m_startPos).sqrMagnitude;
        Vector3 m_posToArrow = Vector3.zero;

        while (true)
        {
            m_moveTime += Time.deltaTime;

            // The move ends once m_moveTime passes m_trackTime.
            double ratio = m_moveTime / m_trackTime;

            if (ratio > 1)
                break;

            Vector3 vector = new Vector3(m_arrowHeadTrans.position.x,
                    m_arrowHeadTrans.position.y, m_arrowHeadTrans.position.z + m_startAddHeight);
            trans.position = Vector3.Slerp(vector, m_midPos, (float)ratio);

            GroundPerception hit = ShootUtility.GetMaxHeightGround(trans.position, m_arrowHeadTrans.localRotation);
            if (hit != null && hit.normalHit.height > m_fGroundMaxHeight)
                m_fGroundMaxHeight = hit.normalHit.height;

            if (m_fGroundMaxHeight > 0)
            {
                m_posToArrow = m_midPos - trans.position;

                m_fGroundHeight = trans.position.y - CameraBottom;

                sqrResd = m_posToArrow.sqrMagnitude - m_mag_sqr;
                if (sqrResd < 0)
                {
                    //计算目标物高度 = 当前距离 * 弓角度的tan
                    float angleHeight = Mathf.Sqrt(-sqrResd) * m_posToArrow.y / Mathf.Sqrt(m_posToArrow.z * m_posToArrow.z + m_posToArrow.x * m_posToArrow.x);
                    float height = m_fGroundHeight + angleHeight;
                    if (height < m_fGroundMaxHeight)
                    {
                        m_fGroundHeight = m_fGroundMaxHeight - angleHeight;
                        Vector3 pos = trans.position;
                        pos.y = m_fGroundHeight;
                        trans.position = pos;
                    }
                }
            }
            m_posToArrow = m_midPos - trans.position;
            trans.rotation = Quaternion.LookRotation(forward: m_posToArrow, upwards: Vector3.up);

            yield return null;
        }
        
        // followFlow is not started here; it starts when CameraTrackFinished fires, and then keeps
        // the camera turned toward the arrow head each frame until _followActive goes false.
        IEnumerator followFlowRoutine = followFlow();

        CameraTrackFinished -= _followFlow;
        CameraTrackFinished += _followFlow;
        yield break;

        void _followFlow()
        {
            StartCoroutine(followFlowRoutine);
        }
        IEnumerator followFlow()
        {
            while (_followActive)
            {
                m_posToArrow = m_arrowHeadTrans.position - trans.position;
                trans.rotation = Quaternion.LookRotation(forward: m_posToArrow, upwards: Vector3.up);
                yield return null;
            }
            yield break;
        }
    }

    /// <summary>
    /// Eases m_lastLookAtPos from target to wind over TrackDistanceTime, then moves Track to Focus
    /// if nothing else changed the status.
    /// </summary>
    private IEnumerator coMoveUpdateLook()
    {
        Vector3 startPos = m_targetPos;

        while (true)
        {
            m_moveTime += Time.deltaTime;

            double ratio = m_moveTime / TrackDistanceTime;
            if (ratio > 1)
                break;

            m_lastLookAtPos = Vector3.Slerp(startPos, m_windPos, (float)ratio);

            yield return null;
        }

        if (curStatus == status.Track)
            curStatus = status.Focus;
    }

    /// <summary>
    /// Moves the camera in two legs of four steps each: first from the arrow head toward the
    /// slightly raised target, then to the raised wind point. It sets Focus at the end whatever the
    /// status.
    /// </summary>
    private IEnumerator coMoveUpdate1()
    {
        //注意这里弓手初始位置
        Vector3 start_pos = new Vector3(m_arrowHeadTrans.position.x, m_arrowHeadTrans.position.y, m_arrowHeadTrans.position.z + m_startAddHeight);
        Vector3 mid_pos = m_targetPos;
        Vector3 dest_pos = m_windPos;

        //稍微往上移一下
        mid_pos.y += 0.6f;
        dest_pos.y += m_destAddHeight;

        float mid_use_time = m_trackTime;
        float dest_use_time = TrackDistanceTime;

        // OnlyHead levels scale both legs by the room's camera time percent.
        if (quarolio.Mng.i.challengeCfg.levelType == (int)BattleType.OnlyHead)
        {
            mid_use_time *= RoomLogicOnlyHead.Instance.mCameraMoveTimePercent;
            dest_use_time *= RoomLogicOnlyHead.Instance.mCameraMoveTimePercent;
        }

        // Each step waits a quarter of the leg, then jumps; with a 1 s leg the jumps land at
        // ratios 0, 0.25, 0.5 and 0.75, so the camera stops short of mid_pos.
        float timeDelta = mid_use_time * 0.25f;
        for (float moveTime = 0; moveTime < mid_use_time; moveTime += timeDelta)
        {
            yield return new WaitForSeconds(timeDelta);

            m_camera.transform.position = Vector3.Slerp(start_pos, mid_pos, moveTime / mid_use_time);
        }

        // The second leg starts from wherever the first leg left the camera.
        m_startPos = m_camera.transform.position;
        timeDelta = dest_use_time * 0.25f;

        for (float timer = 0; timer < dest_use_time; timer += timeDelta)
        {
            yield return new WaitForSeconds(timeDelta);
            m_camera.transform.position = Vector3.Slerp(m_startPos, dest_pos, (timer / dest_use_time));
        }

        curStatus = status.Focus;
    }

    /// <summary>
    /// Reworks the current track for the method the shot-data OnTrackEx chose and restarts the
    /// move; with Invalid, only the direction and the distance scaling below run.
    /// </summary>
    public void OnTrackEx(float fVelocity, float max_height, Transform arrowHeadTrans, Vector3 startPos, Vector3 destPos, Vector3 destPosWind, float MaxDis)
    {
        switch (m_trackMethod)
        {
            case TrackMethod.FollowHalf:
                // OnCollisionLsnrEx may change start and target through the references before
                // m_trackTime is derived from them.
                OnCollisionLsnrEx(ref m_startPos, ref m_targetPos);

                m_arrowHeadTrans = arrowHeadTrans;

                m_trackTime = GetMiddleGround(m_startPos, m_targetPos);

                GroundPerception baseGround = ShootUtility.GetMaxHeightGround(m_startPos, m_arrowHeadTrans.localRotation);
                // The max height is lifted to at least the ground under the start plus
                // MinGroundHeight: ground 2 and MinGroundHeight 1 turn 1.5 into 3.
                if (baseGround != null && max_height < baseGround.normalHit.height + MinGroundHeight)
                    max_height = baseGround.normalHit.height + MinGroundHeight;

                // StartCoroutine runs coMoveUpdate and the follow routine it starts up to their
                // first yield at once. A Follow mid point is therefore computed from the
                // m_maxTrackerZ held before the assignment below.
                this.StartCoroutine(coMoveUpdate(0));

                m_maxTrackerZ = max_height;
                break;

            case TrackMethod.Follow:
                OnCollisionLsnrEx(ref m_startPos, ref m_targetPos);

                m_arrowHeadTrans = arrowHeadTrans;

                // Follow aims the wind point at destPos and times the move to it rather than to
                // the target.
                m_windPos = destPos;
                m_trackTime = GetMiddleGround(m_startPos, m_windPos);

                GroundPerception baseGround2 = ShootUtility.GetMaxHeightGround(m_startPos, m_arrowHeadTrans.localRotation);
                if (baseGround2 != null && max_height < baseGround2.normalHit.height + MinGroundHeight)
                    max_height = baseGround2.normalHit.height + MinGroundHeight;

                this.StartCoroutine(coMoveUpdate(0));

                m_maxTrackerZ = max_height;
                break;

            case TrackMethod.Look:

                // Look places the camera at startPos, turns follow mode off and runs coMoveUpdate1
                // on the given target and wind points.
                m_camera.transform.position = startPos;
                m_targetPos = destPos;
                m_windPos = destPosWind;
                m_moveTime = 0.0f;
                m_startAddHeight = CameraBottom;

                // 忽略这段 CODE， 因为现在改成使用 锁定摄影机 Follow Flow
                _followActive = false;

                m_camera.transform.LookAt(m_targetPos);

                curStatus = status.Track;

                // Started by name, so CorTrack does not hold it and OnReset does not stop it.
                this.StartCoroutine("coMoveUpdate1");

                break;
        }

        m_direction = destPos - m_startPos;

        // For example, MaxDis 30, RangeDistanceTo 60 and a distance of 50 give a ratio of 0.5; the
        // ratio stays 1 unless both distances exceed MaxDis.
        float distance = GetDistance(destPos, startPos);
        float ratio = 1;
        if (distance > MaxDis && RangeDistanceTo > MaxDis)
        {
            ratio = Mathf.Clamp01(MaxDis / RangeDistanceTo);
        }

        // Scaled from its setting, so long shots do not compound. It is applied after the ground
        // clamp above has already used the old value.
        MinGroundHeight = m_baseGroundHeight * ratio;

        // The same ratio scales the bow height into m_targetLength.
        m_targetLength = MinBowHeight * ratio;

        OutputAgent.Debug(string.Format("[TESTRES][OnTrackEx]overall_dis:{0}, Ratio:{1}, MaxHeight:{2}",
                    RangeDistanceTo, ratio, MaxBowHeight - MaxGroundHeight), this);

        if (m_direction.sqrMagnitude > 0)
        {
            m_direction = m_direction.normalized;
        }
    }

    /// <summary>
    /// Resets the clock and puts the camera at m_startPos facing the arrow head, sets Track, then
    /// starts coMoveUpdate1 or the method's follow routine; it finishes within the call.
    /// </summary>
    private IEnumerator coMoveUpdate(float max_target_offset)
    {
        m_camera.transform.position = m_startPos;

        m_moveTime = 0;
        m_startAddHeight = CameraBottom;

        m_camera.transform.LookAt(m_arrowHeadTrans);

        curStatus = status.Track;

        // Only the follow branch updates CorTrack.
        if (!_followActive)
        {
            this.StartCoroutine("coMoveUpdate1");
        }
        else
        {
            if (m_trackMethod == TrackMethod.FollowHalf) CorTrack = StartCoroutine(coMoveUpdateFollowHalf());
            else if (m_trackMethod == TrackMethod.Follow) CorTrack = StartCoroutine(coMoveUpdateFollow());
        }

        yield break;
    }

    /// <summary>
    /// Plays the target material's sound and, for follow methods, sets the depth limit at the arrow
    /// front. It then shows the hit effect at the arrow's anchor; a null target does nothing.
    /// </summary>
    public void OnCollision(TargetObject target, ArrowObject arrow, ShootData data, TargetManager targetMgr)
    {
        if (target == null)
            return;

        playMaterialSE(data, arrow, target.mat, arrow.anchor.position);
        Board board = target.sensorBoard.GetComponent<GamePrefabCmder>().GetComponent<Board>();

        quarolio.GoalDataDefine goal = targetMgr.GetGoalConfig(target.m_nGoalID);

        bool isHead = false;
        if (goal != null)
        {
            isHead = goal.isHead;
            // With a goal, the move time is rederived toward the target's wind point.
            m_trackTime = GetMiddleGround(m_startPos, target.m_vWindPoint);
        }

        switch (m_trackMethod)
        {
            case TrackMethod.FollowHalf:
                OnCollisionLsnrEx(ref m_startPos, ref m_targetPos, target, arrow, isHead);

                m_maxTrackerZ = arrow.front.position.z;
                // For a head shot on Head or PumpkinHead, the board's current thickness is taken
                // off the depth.
                if (isHead && goal != null && (goal.nEnvMat == EnvMaterials.Head || goal.nEnvMat == EnvMaterials.PumpkinHead))
                    m_maxTrackerZ -= board.curThickness;
                break;
            case TrackMethod.Follow:
                OnCollisionLsnrEx(ref m_startPos, ref m_targetPos, target, arrow, isHead);

                m_maxTrackerZ = arrow.front.position.z;
                if (isHead && goal != null && (goal.nEnvMat == EnvMaterials.Head || goal.nEnvMat == EnvMaterials.PumpkinHead))
                    m_maxTrackerZ -= board.curThickness;
                break;
            case TrackMethod.Look:
                break;
        }

        // 以下特效原本存在 BallonGameCamera.cs, BreakGameCamera.cs, 目前被統整至此
        // A material whose effects were not loaded (only Def is) uses the Def effects.
        EnvMaterials fxMat = Fx_Dic.ContainsKey(arrow.hitted) ? arrow.hitted : EnvMaterials.Def;
        // A material without a loaded pool uses Def. An empty array or slot 0 gets a fresh copy of
        // the Def prefab, so Def must have loaded before the first hit.
        bool addNewPrefab = Fx_Dic[fxMat] == null || Fx_Dic[fxMat][0] == null;
        if (addNewPrefab)
        {
            var obj = GameMngr.GameObjectInstantiate(mPrefabDict[EnvMaterials.Def], GetCurrentView().transform());
            obj.RendererCenter(size: ObjectSize.Tiny);

            GameObject[] dels = new GameObject[1];
            dels[0] = obj;
            Fx_Dic[fxMat][0] = dels[0].GetComponent<DelayDisable>();
        }

        // 對於 def fx 有做 cache, 採用現有的 fx , 否則新增新的 fx 進 def 列表
        if (Fx_Dic[fxMat][0] != null)
        {
            // Slot 0 is moved to the anchor and activated on each hit.
            Fx_Dic[fxMat][0].transform.position = arrow.anchor.position;
            Fx_Dic[fxMat][0].gameObject.SetActive(true);
        }
    }

    private void playMaterialSE(ShootData shootData, ArrowObject arrowObj, EnvMaterials TargetMat, Vector3 pos)
    {
        // -1 stands for no sound: a material without an audio config plays nothing.
        int seId = -1;

        quarolio.AudioDataDefine cfg = GameMngr.getMaterialsAudioCfg(TargetMat);
        if (cfg != null)
        {
            seId = cfg.id;
        }

        if (seId != -1)
        {
            AudioClip aud = AudioLoader.inst.LoadCTAClip(seId);
            GameMngr.PlaySFX(gameObject: null, aud: aud, loops: false);
            OutputAgent.Debug(string.Format("[AUD][PLAY]测试目标材质音效_MDX:{0}______SeID:{1}", TargetMat, seId), this);
        }
    }

    // 弓箭擊中特別效果（沒被環境吸收）
    public void PlayCatchFireFx(ShootData shootData, ShootResult mShootResult)
    {
        if (shootData.fire)
        {
            // Only fire shots play one. A head shot gets the critical effect, a leg or arm shot
            // the high-class effect, and any other result the explosion, each after about one and
            // a half frames.
            bool playCriticalFx = mShootResult == ShootResult.HeadShot;
            bool playHighClassFx = mShootResult == ShootResult.LegShot || mShootResult == ShootResult.ArmShot;

            // 播放箭頭插上目標爆炸特效
            MonoMngr.Inst.StartTimer("火焰特效", Time.deltaTime * 1.5f,
                run: (index) => { },
                finish: (index) =>
                {
                    if (playCriticalFx)
                    {
                        GamePrefabPool.Inst.PlayEffect(EFFECT.FIRE_CLITICAL, shootData.arrowPath.transform);
                        GameMngr.PlaySFX_Bundle(path: "PerfectStart.mp3", loops: false);
                    }
                    else if (playHighClassFx)
                    {
                        GamePrefabPool.Inst.PlayEffect(EFFECT.FIRE_HIGH_CLASS, shootData.arrowPath.transform);
                        GameMngr.PlaySFX_Bundle(path: "PerfectStart.mp3", loops: false);
                    }
                    else
                    {
                        GamePrefabPool.Inst.PlayEffect(EFFECT.FIRE_EXPLOSION, shootData.arrowPath.transform);
                        GameMngr.PlaySFX_Bundle(path: "BreakBomb.mp3", loops: false);
                    }
                });
        }
    }

    /// <summary>
    /// After an optional delay, moves the given effect to pos and activates it. It adds outlines
    /// for the child MeshRenderers only when the dead manager has a ShowOutlineFinish action.
    /// </summary>
    IEnumerator PlayFX(DelayDisable fx, Vector3 pos, EnvMaterials mat, ShootData shootData, float delay) // 撞擊本體產生的命中特效
    {
        if (delay > 0)
            yield return new WaitForSeconds(delay);
        var curHitFx = fx;

        var outlineList = new List<MeshRenderer>();
        for (int i = 0; i < curHitFx.transform.childCount; ++i)
        {
            var mr = curHitFx.transform.GetChild(i).GetComponent<MeshRenderer>();
            if (mr != null) outlineList.Add(mr);
        }

        System.Action curOutline = shootData.deadManager.ShowOutlineFinish != null ?
            new System.Action(() => ShootUtility.FxPlusOutlines(mat, outlineList))
            : () => { };

        // 場地有破裂的話
        if (curHitFx != null)
        {
            curHitFx.transform.position = pos;

            curHitFx.gameObject.SetActive(true);

            curOutline();
        }

        yield break;
    }

    /// <summary>
    /// Glides the camera toward the raised shot destination over a time derived from depth, then
    /// keeps aiming it until the arrow object is gone.
    /// </summary>
    private IEnumerator coUpdateCollisionMoveTarget(ShootData data, ArrowObject arrowObj, float max_distance_target)
    {
        //========================= 大爆炸也會提升攝影機高度，只有命中球體會提升
        Vector3 final_pos;

        Vector3 destPos = data.fireDestPos;

        //=========== 需要提升的高度
        float destHeight = 0;

        // Used as seconds: ten times the depth still ahead of the arrow head, so a target at z 12
        // with the arrow head at z 10 gives 20 s, and none gives 0.
        float add_distance = 10f * Mathf.Max(max_distance_target - m_arrowHeadTrans.position.z, 0);

        //==提前只看當前的地板高度嗎=====
        float ground_height = 0;
        // Ground is sampled only while the camera is short of the target depth, and never below
        // g_PingHeight.
        if (m_camera.transform.position.z < max_distance_target)
        {
            ground_height = ShootUtility.GetGroundHeight(data.fireDestPos - data.firePos, m_arrowHeadTrans.position, max_distance_target);
        }

        ground_height = Mathf.Max(ground_height, GameMngr.g_PingHeight);

        float curTime = 0;   //自己加的參數
        Transform parent_trans = m_camera.transform;
        parent_trans.SetParent(null);

        //稍微往上移一下
        destHeight += ground_height + 0.5f;

        //決定目標位置（高度稍微提升一點）
        final_pos = destPos;

        // The destination is raised by the ground height plus 0.5.
        destPos.y += destHeight;

        m_camera.transform.LookAt(arrowObj.anchor);

        Vector3 looking_dist;
        Vector3 old_pos = m_camera.transform.position;
        float start_time = Time.time;
        while (Time.time - start_time < add_distance && arrowObj != null)
        {
            curTime = Time.time - start_time;
            m_camera.transform.position = Vector3.Lerp(old_pos, destPos, curTime / add_distance);

            looking_dist = final_pos;
            looking_dist.y = m_camera.transform.position.y;
            //只有當球往上飛的時候照樣看著球，當球往下掉的時候再看目標
            Vector3 finalLookaPos;
            // The arrow is watched while it is above the destination; after that, the camera looks
            // at the destination's x and z at its own height.
            if (arrowObj.anchor.position.y - final_pos.y > 0)
            {
                finalLookaPos = arrowObj.anchor.position;
            }
            else
            {
                finalLookaPos = looking_dist;
            }
            //根據角度是抬頭還是低頭，看地板還是看目標
            Vector3 eulerPos = m_camera.transform.rotation.eulerAngles;
            // Unity's x Euler angle between 0 and 180 means the camera pitches down, and then it
            // keeps looking at the arrow.
            if (eulerPos.x < 180 && eulerPos.x > 0)
            {
                m_camera.transform.LookAt(arrowObj.anchor);
            }
            else
            {
                m_camera.transform.LookAt(finalLookaPos);
            }
            yield return null;
        }

        // Once the glide ends, the aiming goes on without moving until the arrow object is
        // destroyed.
        while (arrowObj != null)
        {
            looking_dist = final_pos;
            looking_dist.y = m_camera.transform.position.y;
            //只有當球往上飛的時候照樣看著球，當球往下掉的時候再看目標
            Vector3 finalLookaPos;
            if (arrowObj.anchor.position.y - final_pos.y > 0)
            {
                finalLookaPos = arrowObj.anchor.position;
            }
            else
            {
                finalLookaPos = looking_dist;
            }
            //根據角度是抬頭還是低頭，看地板還是看目標
            Vector3 eulerPos = m_camera.transform.rotation.eulerAngles;
            if (eulerPos.x < 180 && eulerPos.x > 0)
            {
                m_camera.transform.LookAt(arrowObj.anchor);
            }
            else
            {
                m_camera.transform.LookAt(finalLookaPos);
            }
            yield return null;
        }

        yield break;
    }

    /// <summary>
    /// After the material's delay, glides or shakes the camera for a Ground or HitPoint miss, then
    /// raises CameraTrackFinished; other materials only wait and raise it.
    /// </summary>
    private IEnumerator coUpdateMiss(ShootData data, ArrowObject arrowObj, EnvMaterials hitted, HitObjectType objType, float max_dis_target_offset)
    {
        MatData curHitMat = GameMngr.getMaterialCfg(hitted);

        yield return new WaitForSeconds(curHitMat.delayTime);

        Transform parent_trans = m_camera.transform;
        parent_trans.SetParent(null);

        switch (hitted)
        {
            case EnvMaterials.Ground:
                {
                    float max_object_base = arrowObj.anchor.position.y;
                    Vector3 max_target_pos = m_camera.transform.position;

                    float pos_shake_width = 0.1f;
                    Vector3 old_pos = m_camera.transform.position;
                    // For example, an anchor at y 1 and a cameraHeight of 5 give 1 + 0.6 + 2 =
                    // 3.6.
                    max_target_pos.y = max_object_base + (curHitMat.cameraHeight - 3) * 0.3f + 2f;
                    #region test
                    //======看地板還看自己
                    max_target_pos.z = max_dis_target_offset;
                    #endregion test

                    const float DELAY = 0.1f;
                    yield return new WaitForSeconds(DELAY);

                    // 當打到 EnvMaterials.Diq 且已經隨道具旋轉而轉出 Collider (enableCollider==False)，則開始回正攝影機
                    bool diq = Board.m_curBoard.isDiqOut;
                    // While the board's Diq is out, the camera shakes in random upward-leaning
                    // directions, then eases back until it sits exactly at its old position.
                    if (diq)
                    {
                        while (Board.m_curBoard.isDiqOut)
                        {
                            pos_shake_width = Random.Range(0.3f, 0.5f);
                            Vector3 pos_rand_dir = new Vector3(Random.Range(-300, 300), Random.Range(200, 600), Random.Range(-300, 300)).normalized;

                            yield return m_camera.EaseMove(
                                TARGET_POS: old_pos + pos_rand_dir * pos_shake_width,
                                TIME: 0.2f,
                                EASE: EaseType.SineOut
                                );

                            pos_rand_dir = new Vector3(Random.Range(-200, 200), Random.Range(150, 300), Random.Range(-200, 200)).normalized;

                            yield return m_camera.EaseMove(
                                TARGET_POS: old_pos + pos_rand_dir * (pos_shake_width - 0.2f),
                                TIME: 0.2f,
                                EASE: EaseType.SineOut
                                );
                        }

                        while (old_pos != m_camera.transform.position)
                        {
                            yield return m_camera.EaseMove(
                               TARGET_POS: old_pos,
                               TIME: 0.2f,
                               EASE: EaseType.SineOut
                               );

                            yield return null;

                            Vector3 current_pos = m_camera.transform.position;
                            if (old_pos == current_pos)
                                break;
                        }
                    }

                    // The first glide puts the height term into x and zeroes z before the final
                    // two-second glide to the target pose.
                    yield return m_camera.EaseMove(
                            TARGET_POS: new Vector3(max_object_base + curHitMat.cameraHeight * 0.3f, old_pos.y, 0),
                            TIME: 0.5f,
                            EASE: EaseType.SineOut
                            );

                    yield return m_camera.EaseMove(
                            TARGET_POS: max_target_pos,
                            TIME: 2,
                            EASE: EaseType.SineOut
                            );
                }
                break;
            case EnvMaterials.HitPoint:
                {
                    float max_object_base = arrowObj.anchor.position.y;
                    Vector3 max_target_pos = m_camera.transform.position;

                    max_target_pos.z = max_dis_target_offset;
                    max_target_pos.y = max_object_base + 3.5f;
                    const float DELAY = 0.1f;
                    yield return new WaitForSeconds(DELAY);
                    Vector3 old_pos = m_camera.transform.position;

                    float shakeTime = 0.2f;
                    float shake_Keep = hittingShakeTime;     // 文件上說參數改成0.45f
                    float pos_shake_width = hittingShakePitch;  // 文件上說參數改成0.684f

                    EaseType shake_ease = EaseType.Sine;

                    //晃兩下
                    Vector3 pos_rand_dir = new Vector3(Random.Range(-1000, 1000), Random.Range(-1000, 1000), Random.Range(-1000, 1000)).normalized;
                    // Doubling and halving leaves each half of the first shake at
                    // hittingShakeTime, swung by hittingShakePitch.
                    float total_shake_time = hittingShakeTime * 2;
                    total_shake_time /= 2;

                    yield return m_camera.EaseMove(
                            TARGET_POS: old_pos + pos_rand_dir * pos_shake_width,
                            TIME: total_shake_time,
                            EASE: shake_ease
                            );

                    yield return m_camera.EaseMove(
                            TARGET_POS: old_pos,
                            TIME: total_shake_time,
                            EASE: shake_ease
                            );

                    // The second shake is smaller: 0.1 wide and 0.2 s each way, followed by a hold
                    // of hittingShakeTime.
                    pos_shake_width = 0.1f;

                    pos_rand_dir = new Vector3(Random.Range(-1000, 1000), Random.Range(-1000, 1000), Random.Range(-1000, 1000)).normalized;
                    total_shake_time = shakeTime * 2;
                    total_shake_time /= 2;

                    yield return m_camera.EaseMove(
                            TARGET_POS: old_pos + pos_rand_dir * pos_shake_width,
                            TIME: total_shake_time,
                            EASE: shake_ease
                            );

                    yield return m_camera.EaseMove(
                            TARGET_POS: old_pos,
                            TIME: total_shake_time,
                            EASE: shake_ease
                            );

                    yield return new WaitForSeconds(shake_Keep);

                    // Unlike Ground, the cameraHeight is used unscaled here, and the final height
                    // is the anchor plus 3.5.
                    yield return m_camera.EaseMove(
                            TARGET_POS: new Vector3(max_object_base + curHitMat.cameraHeight, old_pos.y, 0),
                            TIME: 0.5f,
                            EASE: EaseType.SineOut
                            );

                    yield return m_camera.EaseMove(
                            TARGET_POS: max_target_pos,
                            TIME: 2,
                            EASE: EaseType.SineOut
                            );
                }
                break;
        }

        // This is what starts a Follow route's look-at-arrow loop.
        CameraTrackFinished?.Invoke();

        yield break;
    }

    private void attachToField(ArrowObject ao)
    {
    }

    /// <summary>
    /// 射擊結果變遠鏡視角
    /// </summary>
    public void CloseUpShot(Vector3 offset, ShootData sd)
    {
        // Sets the camera to offset and the background speed to the shot's depth fraction between
        // g_MinZ and g_MaxZ: with g_MinZ 0, g_MaxZ 100 and a destination at z 25, the speed is
        // 0.25.
        m_camera.GetComponent<Animator>().enabled = true;
        m_camera.GetComponent<Animator>().Play("SHOOT");

        if (null != m_camera.GetComponent<Animator>())
            m_camera.GetComponent<Animator>().enabled = false;

        m_camera.transform.transform.position = offset;

        Board.m_curBoard.bgInfo.m_fSpeed = (sd.fireDestPos.z - GameMngr.g_MinZ) / (GameMngr.g_MaxZ - GameMngr.g_MinZ);
        Board.m_curBoard.bgInfo.GetSpeed();
    }

    /// <summary>
    /// Stops only the routine stored in CorTrack, puts the camera back where it started, idle for
    /// the next track, and restores the default camera offsets.
    /// </summary>
    public void OnReset()
    {
        if (CorTrack != null)
        {
            StopCoroutine(CorTrack);
            CorTrack = null;
        }
        // OnMiss returns the state to idle so the next shot-data OnTrackEx passes its guard.
        OnMiss();
        m_camera.transform.position = original_world_Pos;
        m_camera.transform.rotation = original_Rot;

        m_startAddHeight = CameraBottom;
        m_startSide_MinRange = CameraBackSideMinRange;
        m_startSideRange = CameraBackSideRange;
        m_destAddHeight = 0;
    }
    //攝影機
    public void SetOriginalPos()
    {
        m_camera.transform.localPosition = original_world_Pos;
    }

    /// <summary>
    /// Only the state changes here; running routines go on, but FollowHalf and coMoveUpdateLook no
    /// longer set Focus since the status is not Track.
    /// </summary>
    public void OnMiss()
    {
        m_trackMethod = TrackMethod.Invalid;
        curStatus = status.None;
    }
}
