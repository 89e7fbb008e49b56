using UnityEngine;

// The shot-power panel, hidden as soon as the player touches the field to draw.
public class PowerView : MonoBehaviour
{
}
