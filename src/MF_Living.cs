using UnityEngine;

// A living figure of the field (the orc jaka) that returns to its origin, and how many times the
// weapons depot has been called up.
public class MF_Living : MonoBehaviour
{
    public static MF_Living OrcJaka;
    public static int CallCount;

    public Vector3 OriginPosition;

    private void Awake()
    {
        OrcJaka = this;
    }
}
