using UnityEngine;

// The main scene's HUD: its bullets box.
public class MainSceneHudController : MonoBehaviour
{
    public static MainSceneHudController Instance;

    public Transform BulletsBox;

    private void Awake()
    {
        Instance = this;
    }
}
