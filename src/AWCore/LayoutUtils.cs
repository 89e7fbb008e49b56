using UnityEngine;

namespace AWCore
{
    // Keeps the screen size in the player data for the layouts.
    public static class LayoutUtils
    {
        public static void InitScreen()
        {
            Data.PlayerData.Instance.ScreenSize = new Vector2(Screen.width, Screen.height);
        }
    }
}
