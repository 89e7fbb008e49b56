/*
 * Loads a named scene in single mode, replacing the open scenes.
 */
using UnityEngine.SceneManagement;

// Switches scenes.
public static class LoadingSceneManager
{
    public static void LoadScene(string sceneName)
    {
        SceneManager.LoadScene(sceneName);
    }
}
