/// <summary>
/// OnCollisionEnter fires only if a non-trigger Collider and a Rigidbody are involved.
/// </summary>
public class Fracture : UnityEngine.MonoBehaviour
{
    // Fields
    public UnityEngine.Transform parts; // 0x18
    private UnityEngine.Transform breakable; // 0x20

    // RVA: 0x175D774 Offset: 0x175D774 VA: 0x175D774
    private void OnCollisionEnter(UnityEngine.Collision collision) { }

}
