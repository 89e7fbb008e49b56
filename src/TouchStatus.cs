// Turns the mate's preview model about its up axis as the player drags across it.
using UnityEngine;
using UnityEngine.EventSystems;

public class TouchStatus : MonoBehaviour, IDragHandler
{
    private const float DegreesPerPixel = 0.5f;

    // The model starts facing the player.
    public void OnInit()
    {
        transform.localRotation = Quaternion.identity;
    }

    public void OnDrag(PointerEventData eventData)
    {
        transform.Rotate(new Vector3(0, -eventData.delta.x * DegreesPerPixel, 0));
    }
}
