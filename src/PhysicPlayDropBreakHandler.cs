using System.Collections.Generic;
using UnityEngine;

public class PhysicPlayDropBreakHandler : MonoBehaviour {
    private bool mCollision;

    private Rigidbody mRigi;
    public PhysicPlayBreakCtrl breakCtrl;

    private bool IsCheckCollision;
    private float mPoundSpeed;
    /// <summary>
    /// Same names and types as the poundSpeed, fallOffHeight and isGroundBreak fields on breakCtrl.
    /// </summary>
    private float mFallOffHeight;
    private bool mIsGroundBreak;

    /// <summary>
    /// A Vector2, so only two components of a position are kept.
    /// </summary>
    private Vector2 mOriginPos;
    private bool mFallDone = false;
    private void Awake()
    {
        mRigi = GetComponent<Rigidbody>();
        if (breakCtrl != null)
        {
            mPoundSpeed = breakCtrl.poundSpeed;
            mFallOffHeight = breakCtrl.fallOffHeight;
            mIsGroundBreak = breakCtrl.isGroundBreak;
        }
    }
    private void OnDestroy()
    {
    }
   // The rows the level opens let the block fall: from then on its landing is checked.
   private void OnOpenRigibody(List<int> list)
    {
        if (breakCtrl == null)
            return;
        breakCtrl.OnOpenRigibody(list);
        IsCheckCollision = true;
        mOriginPos = new Vector2(transform.position.x, transform.position.y);
    }

    /// <summary>
    /// A falling block breaks once, where it lands, when it lands at poundSpeed or faster; on the
    /// ground only if it may break there.
    /// </summary>
    private void OnCollisionEnter(Collision other)
	{
        if (mCollision || breakCtrl == null || mRigi == null)
            return;
        if (other.gameObject != null && other.gameObject.tag == "Ground" && !mIsGroundBreak)
            return;
        if (mRigi.velocity.magnitude < mPoundSpeed)
            return;
        mCollision = true;
        breakCtrl.DeathTarget(transform.position, mRigi.velocity.normalized);
    }

    // A block fallen below fallOffHeight is gone from view.
    private void Update()
    {
        if (!mFallDone && mFallOffHeight != 0f && transform.position.y < mFallOffHeight)
        {
            mFallDone = true;
            gameObject.SetActive(false);
        }
    }
}
