using UnityEngine;

namespace quarolio
{
    // A level target's controller, as the shooter and the battle view point at it.
    public class TargetController : MonoBehaviour
    {
    }
}
