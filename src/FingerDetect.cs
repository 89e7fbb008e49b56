using UnityEngine;

// The aim ray drawn from the finger while a monster is aimed at: on once aiming starts, growing
// at the bullet's speed.
public class FingerDetect : MonoBehaviour
{
    public float raySpeed;

    public void TurnOn()
    {
        gameObject.SetActive(true);
    }

    public void SetRaySpeed(float speed)
    {
        raySpeed = speed;
    }
}
