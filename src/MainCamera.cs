using UnityEngine;

// The field's main camera rig, moved back on long fields.
public class MainCamera : MonoBehaviour
{
    public static MainCamera Instance { get; private set; }

    private void Awake()
    {
        Instance = this;
    }
}
