namespace VELVEREN.Data
{
    // The layer names of the objects a shot can hit, by kind.
    public static class HitObjectLog
    {
        public static string[] getHitLayer(HitObjectType type)
        {
            switch (type)
            {
                case HitObjectType.Ground:
                    return new[] { "Ground", "Terrain" };
                case HitObjectType.Wall:
                    return new[] { "Wall", "Obstacle" };
                case HitObjectType.Target:
                    return new[] { "Target", "Enemy" };
                default:
                    return new[] { type.ToString() };
            }
        }
    }
}
