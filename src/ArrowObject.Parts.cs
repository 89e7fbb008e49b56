using UnityEngine;

// The arrow's manager and effect folder, the points the camera looks at, the material it hit,
// and its return to the bow between shots.
public partial class ArrowObject
{
    [HideInInspector] public ArrowManager mManager;
    [HideInInspector] public EnvMaterials hitted;

    private const string _path = "Effect/Arrow/";
    private Vector3 lastPathPos;

    public Transform anchor
    {
        get { return arrowHeader; }
    }

    public Transform front
    {
        get { return arrowHeader; }
    }

    // Turns the arrow along the way it moved since the last step.
    void updatePath()
    {
        Vector3 dir = _mTrans.position - lastPathPos;
        if (mIsRotate && dir.sqrMagnitude > 0f)
        {
            _mTrans.rotation = Quaternion.LookRotation(dir);
        }
        lastPathPos = _mTrans.position;
    }

    // The weapon the arrow belongs to, from the arrow row its manager loaded.
    public void CheckCurWeaponType()
    {
        if (mManager != null)
        {
            weaponType = mManager.weaponType;
        }
    }

    public void ResetTransform()
    {
        restoreTrans();
    }

    // Back on the bow: the flight stops and its effects go.
    public void Reset()
    {
        StopAllCoroutines();
        HideArrowEffect();
        restoreTrans();
    }

    public void EnableRenderer()
    {
        foreach (Renderer r in GetComponentsInChildren<Renderer>(true))
        {
            r.enabled = true;
        }
    }
}
