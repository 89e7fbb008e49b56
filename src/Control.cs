using UnityEngine;

// What moves an enemy on the board: its animator, the background it walks toward, and the
// bullets it sends back when hit.
public class Control : MonoBehaviour
{
    public GameObject targetBG;
    public Animator Animation;
    public float bulletSpeed = 10f;

    // Sends a rebound bullet off along its forward direction.
    public void HitBullet(GameObject bullet)
    {
        Rigidbody body = bullet.GetComponent<Rigidbody>();
        if (body == null)
            body = bullet.AddComponent<Rigidbody>();
        body.useGravity = false;
        body.velocity = bullet.transform.forward * bulletSpeed;
    }
}
