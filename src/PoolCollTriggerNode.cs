using UnityEngine;

// A pooled collision-trigger node that a prefab carries only while it loads; the loader removes it.
public class PoolCollTriggerNode : MonoBehaviour
{
}
