using UnityEngine;

/// <summary>
/// Passes block impacts back to breakCtrl; Unity raises OnCollisionEnter only when one side has a
/// non-kinematic Rigidbody.
/// </summary>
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
    }
    private void OnCollisionEnter(Collision other)
    {
    }

    private void PlayEffect(GameObject prefab, Vector3 pos)
    {
    }
}
