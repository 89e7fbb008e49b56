using UnityEngine;

// One weapon entry of the backpack view (BackPackPanelView).
public class BackPackItemView : MonoBehaviour
{
}
