using UnityEngine;

// The player's attack: the shot object that flies out of the weapon and follows its flight.
public class RoleAttack : MonoBehaviour
{
    public GameObject roleShot;
    public float flownDistance;

    // One step of the flight: time so far, step time, where the shot is and how far it has flown.
    public void OnFlying(float time, float deltaTime, Vector3 position, float distance)
    {
        roleShot.transform.position = position;
        flownDistance = distance;
    }
}
