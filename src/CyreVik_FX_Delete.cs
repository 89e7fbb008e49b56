/// <summary>
/// Holds only DeleteTime. Unity calls Start once, before this object's first frame update.
/// </summary>
public class CyreVik_FX_Delete : UnityEngine.MonoBehaviour
{
    // Fields
    public float DeleteTime; // 0x18

    // RVA: 0x9A5EF8 Offset: 0x9A5EF8 VA: 0x9A5EF8
    private void Start() { }

}
