using UnityEngine;

namespace ValviTo.TV
{
    // The bullet-flying-in effect of an interactive target's shooter, switched on when it is shot.
    public class BulletFlyingIn : MonoBehaviour
    {
    }
}
