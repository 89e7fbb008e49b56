using UnityEngine;

namespace AW
{
    // The game's calls to the app around it: leaving the game.
    public static class AwAgent
    {
        public static void QuitGame()
        {
            Application.Quit();
        }
    }
}
