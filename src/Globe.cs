using UnityEngine;

// The battle's shared objects. First version by area F (the player and the camera it sees
// through); other areas add theirs.
public static class Globe
{
    public static GlobePlayer player;

    public class GlobePlayer : MonoBehaviour
    {
        public Camera mCam;
    }
}
