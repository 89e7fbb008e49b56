using System;
using UnityEngine;

public partial class MissCollider : MonoBehaviour
{
    private Transform trans;

    // The statistics a miss is counted in, how the miss is detected (1: by distance) and the
    // distance that counts as a near miss.
    public Statistic missCalc;
    public int trigger_type;
    public float dist;

    private static GameObject _go;

    private void Awake()
    {
        trans = transform;
        // _go is static, so it holds the GameObject of whichever instance woke last.
        _go = gameObject;
    }

    public void SetEnvs(float distace, float add_value, Transform parent)
    {
        SingleSetEnv(distace);
        trans.parent = parent;
        // add_value raises it along the parent's local y.
        trans.localPosition = new Vector3(0f, add_value, 0f);
    }

    public static MissCollider ctorOne()
    {
        GameObject gameObject = new GameObject();
        // Kept across scene loads only while it remains a root object.
        UnityEngine.Object.DontDestroyOnLoad(gameObject);
        return gameObject.AddComponent<MissCollider>();
    }
}
