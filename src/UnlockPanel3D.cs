using UnityEngine;

// The 3D unlock panel the settlement returns to once the reward is claimed.
public class UnlockPanel3D : MonoBehaviour
{
}
