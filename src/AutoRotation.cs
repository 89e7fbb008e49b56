using UnityEngine;

// An item dropped by a target: it spins in place until the player picks it up.
public class AutoRotation : MonoBehaviour
{
    public float speed = 90f;

    private void Update()
    {
        transform.Rotate(new Vector3(0f, speed * Time.deltaTime, 0f));
    }

    public void PickUp()
    {
        Destroy(gameObject);
    }
}
