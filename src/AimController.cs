using UnityEngine;

// The crosshair's aim on screen: where it points, which target lies under it and how long it has
// been held there.
public class AimController : MonoBehaviour
{
    public static AimController Instance { get; private set; }

    public float radius = 100f;
    public float holdTime = 0.5f;
    public Vector3 position;
    public Vector3 normal;
    public bool isPlayersTarget;
    public TargetObject pointcrossTarget;
    public bool IsOverAssistant { get; set; }

    private float holdTimer;

    public bool HoldEnough
    {
        get { return pointcrossTarget != null && holdTimer >= holdTime; }
    }

    private void Awake()
    {
        Instance = this;
    }

    // Back to the screen centre with no target.
    public void Init()
    {
        position = new Vector3(Screen.width / 2, Screen.height / 2, 0);
        normal = Vector3.zero;
        isPlayersTarget = false;
        pointcrossTarget = null;
        holdTimer = 0;
    }

    // Puts the crosshair on a world point, in screen coordinates.
    public void SetPosition(Vector3 worldPos)
    {
        Camera cam = Camera.main;
        position = cam != null ? cam.WorldToScreenPoint(worldPos) : worldPos;
    }

    private void Update()
    {
        holdTimer = pointcrossTarget != null ? holdTimer + Time.deltaTime : 0;
    }
}
