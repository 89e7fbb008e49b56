// Stand-in for the shadow projector asset's ShadowProjector component: no shadows are drawn; only held in a field.
using UnityEngine;

public class ShadowProjector : MonoBehaviour
{
}
