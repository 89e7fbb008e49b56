using AW.Conf;
using UnityEngine;

namespace AWCore
{
    // The game's status settings: on the first start of the game they are set to their starting values.
    public static class GameStatusUtils
    {
        public static void InitTable()
        {
            if (!PlayerPrefs.HasKey(GamePrefs.Key.FirstPlay.ToString()))
            {
                GamePrefs.Set(GamePrefs.Key.FirstPlay, true);
            }
        }
    }
}
