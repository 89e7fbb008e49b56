// The ground found under a point: the height of the surface the ray met.
public class GroundPerception
{
    public struct Hit
    {
        public float height;
    }

    public Hit normalHit;
}
