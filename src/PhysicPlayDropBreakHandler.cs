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
    }
    private void OnDestroy()
    {
    }
   private void OnOpenRigibody(List<int> list)
    {
    }

    private void OnCollisionEnter(Collision other)
	{
    }

    private void Update()
    {
    }
}
