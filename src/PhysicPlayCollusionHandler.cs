/*
 * Turns a block's hard collisions into events for its PhysicPlayBreakCtrl. An impact at
 * openRigiSpeed or faster releases the block's row once. An impact at dropGroundSpeed or faster
 * breaks the block through DeathTarget, after which it ignores all further collisions.
 */
using System.Collections.Generic;
using UnityEngine;

public class PhysicPlayCollusionHandler : MonoBehaviour {
    public float dropGroundSpeed;
    public float openRigiSpeed;

    public PhysicPlayBreakCtrl breakCtrl;

    private bool mCollision;
    private bool mSendOpenRigi;

    private GameObject mDustEffect_big;
    private GameObject mDustEffect_small;

    private Rigidbody mRigi;
    private void Awake()
    {
        mRigi = GetComponent<Rigidbody>();
    }

    // A block that strikes at openRigiSpeed lets the blocks of its row fall; one that lands at
    // dropGroundSpeed breaks where it struck.
    private void OnCollisionEnter(Collision other)
    {
        if (mCollision || breakCtrl == null || mRigi == null)
            return;
        float speed = mRigi.velocity.magnitude;
        TargetData data = breakCtrl.GetComponent<TargetData>();
        if (!mSendOpenRigi && data != null && speed >= openRigiSpeed)
        {
            // Set before the call, so the row is released at most once even if this collision does
            // not break the block.
            mSendOpenRigi = true;
            breakCtrl.OnOpenRigibody(new List<int> { data.targetDataID });
        }
        if (speed < dropGroundSpeed)
            return;
        mCollision = true;
        // With dropGroundSpeed 4, an impact at 9 picks the big dust and one at 5 the small; a
        // missing prefab plays nothing.
        PlayEffect(speed >= dropGroundSpeed * 2f ? mDustEffect_big : mDustEffect_small, transform.position);
        breakCtrl.DeathTarget(transform.position, mRigi.velocity.normalized);
    }

    private void PlayEffect(GameObject prefab, Vector3 pos)
    {
        if (prefab != null)
            Destroy(Instantiate(prefab, pos, Quaternion.identity), breakCtrl.displayTime);
    }
}
