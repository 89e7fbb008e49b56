using UnityEngine;

// The icons that fly to the coin counter when a practice result pays out.
public class FlyIconAnim : MonoBehaviour
{
}
