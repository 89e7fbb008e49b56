namespace AW.Common
{
    // Random numbers for the game's effects.
    public static class GameUtil
    {
        public static float RangeRandom(float min, float max)
        {
            return UnityEngine.Random.Range(min, max);
        }
    }
}
