/*
 * Spawns an effect beside this object when initialized, stores the targeting parameters, and stops
 * the gas sound seven seconds later. Update calls FindMonster roughly every 0.2 seconds. While a
 * TargetManager is set, FindMonster clears mTarget and returns false.
 */
using UnityEngine;

public class N2Controller : MonoBehaviour
{
    public GameObject effectPrefab;
    public AudioSource gasSound;

    private float mAttackRadius;
    private int mTrigerBuffID;
    private TargetManager mTargetMgr;
    private bool mUpdate;
    private TargetObject mTarget;
    private int mRound;
    private float mLastUpdate;

    public void InitData(TargetManager targetMgr, float radius, int buffID, int round)
    {
        mTargetMgr = targetMgr;
        mAttackRadius = radius;
        mTrigerBuffID = buffID;
        mRound = round;
        mLastUpdate = 0;
        PlayEffect();

        // Invoke finds StopSound by its name string, so renaming the method breaks this call
        // without any compile error.
        Invoke("StopSound", 7);
    }

    private void PlayEffect()
    {
        if (effectPrefab == null)
        {
            return;
        }

        GameObject obj = Instantiate(effectPrefab);
        // The effect is parented to this object's parent, so destroying this object does not
        // remove it.
        obj.transform.parent = transform.parent;
        obj.transform.localPosition = new Vector3(0, 0.5f, 0);
        obj.transform.SetLocalScale(Vector3.one);
    }

    private void StopSound()
    {
        if (gasSound != null)
        {
            gasSound.Stop();
        }
    }

    private bool FindMonster()
    {
        if (mTargetMgr == null)
        {
            return false;
        }

        mTarget = null;
        return false;
    }

    private void Update()
    {
        // The counter is reset to 0 rather than reduced by 0.2, so each interval runs over by up
        // to one frame.
        if (mLastUpdate > 0.2f)
        {
            FindMonster();
            mLastUpdate = 0;
        }
        mLastUpdate += Time.deltaTime;
    }
}
