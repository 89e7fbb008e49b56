using UnityEngine.SceneManagement;

// Moves between the game's scenes.
public static class Lobby
{
    public static void GoToScene(string scene)
    {
        SceneManager.LoadScene(scene);
    }
}
