using UnityEngine;

// The dungeon's HUD: there while a dungeon is played (Instance is null elsewhere).
public class UIHudController : MonoBehaviour
{
    public static UIHudController Instance;

    private void Awake()
    {
        Instance = this;
    }

    private void OnDestroy()
    {
        Instance = null;
    }
}
