using UnityEngine;

// Shows or hides an object, only when it changes.
public static class MonoHelper
{
    public static void SetActive(GameObject go, bool active)
    {
        if (go.activeSelf != active)
        {
            go.SetActive(active);
        }
    }
}
