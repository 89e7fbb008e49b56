/*
 * Reacts when a rolling body hits dirt, a defence object or the ground. When a breakCtrl is
 * assigned, a ground hit over dirt spawns a replacement object at this spot and removes this body.
 * A dirt or defence hit instead schedules a short delayed check that calls
 * breakCtrl.CrashBitByWall if the body is still moving fast. Without a breakCtrl, it probes just
 * ahead of the motion for an object below, clears one nearby WoodBlock and hands the body to
 * PhysicPlayParabolaCtrl to hop over.
 */
using System;
using UnityEngine;


public class PhysicPlayRollCollusionHandler : MonoBehaviour {
    
    //定制的碰撞效果
    public PhysicPlayBreakCtrl          breakCtrl;
    //检测碰撞的冷却时间
    private Coroutine                   mSoundCor;
    //刚体
    private Rigidbody                   mRigi;
    //是否碰了
    private bool                        mCollision;
    //检测范围
    private float                       viewRadius;
    //检测范围距离
    private float                       viewAngleStep;
    private void Awake () {
        mRigi = GetComponent<Rigidbody>();
    }
    private void OnDestroy () {
		try{
			if ( mSoundCor != null )
				StopCoroutine ( mSoundCor );

		}catch (Exception _e) {
			// Errors while stopping the timer are logged through the global handler instead of
			// escaping during destroy.
			Global.Instance.ExceptionHanlde.LogError ( "OnDestroy:" + _e.ToString () , null );
		}
    }
    private void OnCollisionEnter ( Collision other ) {
        //过滤其他物体
        //现在土壤也会平飞
        if (other.gameObject.tag != "DirtColl" && other.gameObject.tag != "ObjectDefence" && other.gameObject.tag != "Ground")
        {
            return;
        }
        //作为刚体碰撞
        if ( AwGameSetting.Instance.IsOpenShark ) {
            Handheld.Vibrate ();
        }
        //检测是否不可破坏
        if (!breakCtrl.isNull() ) {
            if (other.gameObject.tag == "Ground")
            {
                // Only the first DirtColl found within 0.05 is used; the loop stops after it even
                // when its spaColl is null, so nothing is spawned then.
                Collider[] hitColliders = Physics.OverlapSphere(this.transform.position, 0.05f);
                foreach (var hitCollider in hitColliders)
                {
                    if (hitCollider.gameObject.tag == "DirtColl")
                    {
                        var colls = hitCollider.GetComponent<BreakBlockPos>().spaColl;
                        if (colls != null)
                        {
                            GameObject obj_Master;
                            // Object 23000 is parented under the first spaColl entry's parent,
                            // then placed at this body's world position at 0.9 scale before this
                            // body is destroyed.
                            obj_Master = HU_Procduce.ProduceObj(23000, colls[0].transform.parent, Vector3.zero, Quaternion.identity);
                            //膨胀效果
                            obj_Master.transform.position = new Vector3(this.transform.position.x, this.transform.position.y, this.transform.position.z);
                            obj_Master.transform.localScale = new Vector3(0.9f, 0.9f, 0.9f);
                            Destroy(this.gameObject);
                        }
            
                        break;
                    }
                }
            }
            else
            {
                // Stopping the pending check first keeps only one queued, so repeated hits within
                // 0.05 s restart it.
                if ( mSoundCor != null )
                    StopCoroutine ( mSoundCor );
                //其实这个有点业务逻辑耦合了 不过无所谓
                mSoundCor = Global.Instance.Timer.SetTimerOut ( delegate {
                    // Speed is read when the timer fires, not at impact, so a body that slowed to
                    // 1 or below in those 0.05 s causes no crash.
                    if(mRigi.velocity.magnitude>1)
                        breakCtrl.CrashBitByWall ();

                } , 0.05f );
            }

        } else {
            mCollision = true;
            //需要扫描的射线长度
            viewRadius = 0.16f / 2f;
            viewAngleStep = 5;
            //开始检查范围内碰撞情况

            RaycastHit _hit;

            Debug.DrawLine(this.transform.position + mRigi.velocity.normalized * 0.7f, this.transform.position);
            Debug.DrawRay(this.transform.position + mRigi.velocity.normalized * 0.7f, Vector3.down * viewRadius, Color.yellow);

            // The ray starts 0.7 ahead along the current velocity and looks down 0.08; with zero
            // velocity the normalized vector is zero and the ray starts at the body itself.
            if ( Physics.Raycast ( this.transform.position + mRigi.velocity.normalized * 0.7f, Vector3.down , out _hit , viewRadius ,  (int)ProtoTable.EffectTable.eTeam.LAYER_MONSTER , QueryTriggerInteraction.Ignore) ) {
                Collider[] _col = Physics.OverlapBox ( _hit.collider.transform.position , new Vector3 ( 0.2f , 0.2f , 0.2f ) );
                foreach (var col in _col) {
                    if ( col.gameObject.tag == "WoodBlock" ) {
                        Destroy ( col.gameObject );
                        break;
                    }
                }

                //要贝塞尔飞跃他们
                var _bezierCtrl = transform.GetOrAddComponent<PhysicPlayParabolaCtrl> ();
                // The hop's endPos is 0.2 above the hit object's position.
                _bezierCtrl.endPos = _hit.transform.position + new Vector3(0,0.2f,0);
                _bezierCtrl.OnOpenBezier ();
            }
        }
    }

    /// <summary>
    /// 开启碰撞扫描效果
    /// </summary>
    /// <param name="dir"></param>
    private void DrawFieldOfView ( Vector3 dir ) {
        // With viewAngleStep 5 the loop runs for 2.5 and -2.5 degrees, drawing two lines of length
        // viewRadius in the XZ plane; both fields stay 0 until the no-breakCtrl branch runs, which
        // gives a single zero-length line.
        for ( var i = viewAngleStep / 2 ; i >= -viewAngleStep / 2 ; i -= 5 ) {
            var _dir = new Vector3 ( Mathf.Cos ( i * Mathf.Deg2Rad ) , 0 , Mathf.Sin ( i * Mathf.Deg2Rad ) );
            Debug.DrawLine ( transform.position , transform.position + ( _dir * viewRadius ) );
        }
    }
}
