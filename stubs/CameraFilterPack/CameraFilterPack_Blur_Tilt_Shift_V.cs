// Stand-in for Camera Filter Pack's Blur_Tilt_Shift_V camera effect: nothing is drawn; only held in a field.
using UnityEngine;

public class CameraFilterPack_Blur_Tilt_Shift_V : MonoBehaviour
{
}
