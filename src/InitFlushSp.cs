using UnityEngine;

// An obstacle refresh point of a field: it loads its obstacle (its hidden children) once the
// targets are in, or when a target reborn on its hinge asks for it.
public class InitFlushSp : MonoBehaviour
{
    public bool loaded;

    public void LoadObsacles()
    {
        foreach (Transform child in transform)
            child.gameObject.SetActive(true);
        loaded = true;
    }

    // Loads the obstacle when the reborn target hangs on a hinge with an effect.
    public void tryLoadObstacle(TransEffect hinge, Target target)
    {
        if (!loaded && hinge != null && target != null)
            LoadObsacles();
    }
}
