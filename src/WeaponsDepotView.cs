using UnityEngine;

// The panel of weapons to pick from before the next arrow is put on the bow.
public class WeaponsDepotView : MonoBehaviour
{
}
