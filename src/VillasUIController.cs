using UnityEngine;

// The villas mode's interface; SetStatus(true) makes it busy, so it takes no input.
public class VillasUIController : MonoBehaviour
{
    public static VillasUIController Instance;

    public CanvasGroup group;

    private void Awake()
    {
        Instance = this;
    }

    public void SetStatus(bool busy)
    {
        group.interactable = !busy;
    }
}
