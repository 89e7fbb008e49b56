using UnityEngine;

// Showing and hiding the practice menu's objects (nothing when there is no object).
public static class ProUtil
{
    public static void SetGOActive(GameObject go, bool active)
    {
        if (go != null)
            go.SetActive(active);
    }

    // Shown objects play their "Show" clip when they have an Animation.
    public static void SetShowAnim(GameObject go, bool show)
    {
        SetGOActive(go, show);
        Animation anim = go != null ? go.GetComponent<Animation>() : null;
        if (show && anim != null)
            anim.Play("Show");
    }
}
