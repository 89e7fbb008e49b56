using UnityEngine;

// Swaps the weapon shown in the hands while a shot is in the air.
public class WeaponSwitch : MonoBehaviour
{
    public ShootData flyingShot;

    public void OnFlying(ShootData data)
    {
        flyingShot = data;
    }
}
