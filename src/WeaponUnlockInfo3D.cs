using UnityEngine;

// The 3D showing of a weapon unlocked, beside the purchase success panel.
public class WeaponUnlockInfo3D : MonoBehaviour
{
}
