/*
 * Launches a body on a curved hop and, once it comes back near where it started, ends the flight
 * with effects and removes it. OnOpenBezier is the entry. It builds a three-point Bezier from the
 * current position, endPos and a raised midpoint, gives the Rigidbody an impulse toward that
 * midpoint, and starts BeginFly's per-frame state with gravity off. Update spins the object and
 * runs two phases: a rise phase that keeps rewriting the curve's P1, and a return phase that eases
 * the object toward the curve until it is near P0. EndFly then restores the body and destroys it.
 */
using VELVEREN.Util;
using UnityEngine;

/// <summary>
/// 抛物线飞行 碰到物体弹飞
/// </summary>
public class PhysicPlayParabolaCtrl : MonoBehaviour {
    [Tooltip("飞行速度")]
    public float mFlySpeed;
    [Tooltip("飞行高度")]
    public float flyHeight;
    [Tooltip("飞行终点")]
    public Vector3 endPos;
    [Tooltip("爆炸当前项")]
    public float explosionForce;
    //刚体
    private Rigidbody mRigi;
    //原始坐标
    private Vector3 mOriginPos;
    //贝塞尔曲线
    private Bezier mBezier;
    //是否可以开始运作
    private bool IsUpdate;
    //是否是上升中
    private bool IsRiseUp;
    //记录上次的位置
    private Vector3 mStartPos;
    //坐标
    private Vector3 mMiddlePos;
    //记录上一次的时间
    private float mStartTime;
    //单次飞行的时间
    private float mSetpTime;
    //随机的旋转
    private Vector3 randomRot;

    void Start () {

    }
    private void OnDestroy () {
        
    }

    /// <summary>
    /// 打开贝塞尔曲线模式
    /// </summary>
    public void OnOpenBezier () {
        mRigi = GetComponent<Rigidbody> ();
        mRigi.isKinematic = false;

        mOriginPos = transform.position;
        mBezier = new Bezier ();
        mBezier.P0 = transform.position;
        //拿到中心点了 赋值给贝塞尔曲线
        mBezier.P1 = endPos;

        var child = transform.Find("Ball");
        if (child) {
            // As a trigger, the child's mesh no longer pushes against other colliders during the
            // flight.
            child.GetComponent<MeshCollider>().isTrigger = true;
        }
        

        // The apex sits halfway between start and endPos in x and z, raised flyHeight above the
        // start; a start of (0,1,0), an endPos of (4,1,2) and a flyHeight of 3 give (2,4,1).
        mBezier.P2 = new Vector3 ( ( transform.position.x + mBezier.P1.x ) / 2 ,
            transform.position.y + flyHeight , ( transform.position.z + mBezier.P1.z ) / 2 );

        SetForce ();
        BeginFly ();

    }

    /// <summary>
    /// 弹飞的力：朝抛物线顶点推一下
    /// </summary>
    private void SetForce () {
        mRigi.AddForce ( ( mBezier.P2 - transform.position ).normalized * explosionForce , ForceMode.Impulse );
    }

    /// <summary>
    /// 开始飞行
    /// </summary>
    private void BeginFly () {
        IsUpdate = true;
        IsRiseUp = true;

        mStartPos = transform.position;
        mMiddlePos = transform.position;
        mStartTime = Time.time;
        mSetpTime = 0.1f;

        randomRot = Random.insideUnitSphere * 50;
        mRigi.useGravity = false;
    }

    //结束飞行
    private void EndFly () {
        if (Camera.main.transform.GetComponent<SimpleCameraFollow>()) {
            Camera.main.transform.GetComponent<SimpleCameraFollow>().performanceFollow = true;
        }
        //震动
        if (AwGameSetting.Instance.IsOpenShark) {
            Handheld.Vibrate ();
        }
        //奥利给给的都一边去吧
        HU_Procduce.ProduceObj ( 18903 , transform.position , Quaternion.identity );
        // Only the first WoodBlock within 0.05 of the landing spot is removed.
        Collider[] _col = Physics.OverlapSphere ( this.transform.position , 0.05f );
        foreach (var col in _col) {
            if (col.gameObject.tag == "WoodBlock") {
                Destroy ( col.gameObject );
                break;
            }
        }

        Destroy ( this.gameObject );
    }
    //更新坐标信息
    private void Update () {
        if ( !IsUpdate ) return;


        transform.Rotate(randomRot * Time.deltaTime, Space.Self);
        if (IsRiseUp){
            //插值
            var time = (Time.time - mStartTime) / mSetpTime;
            // mStartTime is reset every frame, so time is one frame's length over 0.1; at 0.02 s
            // per frame, mMiddlePos moves a fifth of the way to the origin.
            mStartTime = Time.time;
            mMiddlePos = Vector3.Lerp(mMiddlePos, mOriginPos, time);
            //更新下一帧数据
            var apex = transform.position.y;
            var rise1 = apex + 0.5f * (transform.position.y - mOriginPos.y);
            // rise2 works out to y + 1.25*(y - origin y); at y 2 with an origin of 1 that is 3.25,
            // so P1 is lifted further the higher the object climbs.
            var rise2 = rise1 + 0.75f * (transform.position.y - mOriginPos.y);

            mBezier.P1 = new Vector3(mMiddlePos.x, rise2, mMiddlePos.z);

            if ( Vector3.Distance(transform.position, mOriginPos) < 0.1f ){
                IsRiseUp = false;
            }
        }
        else{
            // Each frame the position moves toward the point Bezier.CoefficientLinear gives for
            // 0.1, covering a share of the gap set by mFlySpeed times frame time.
            transform.position = Vector3.Lerp(transform.position, mBezier.CoefficientLinear(mSetpTime), Time.deltaTime * mFlySpeed);
            if ( Vector3.Distance(transform.position, mBezier.P0) < 0.1f){
                mRigi.velocity = Vector3.zero;
                mRigi.angularVelocity = Vector3.zero;
                mRigi.useGravity = true;
                IsUpdate = false;
                EndFly();
            }
        }
        mStartPos = transform.position;
    }
}
