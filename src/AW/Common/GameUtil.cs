namespace AW.Common
{
    // Random numbers for the game's effects, and the review time during which the shop is shut.
    public static class GameUtil
    {
        // True while the shop's gate is shut (the store's review is being observed).
        public static bool ObserveBydTime()
        {
            return !ixdato.CSAdManager.Instance.CanShowShop();
        }

        public static float RangeRandom(float min, float max)
        {
            return UnityEngine.Random.Range(min, max);
        }
    }
}
