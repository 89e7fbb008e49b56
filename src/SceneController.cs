using UnityEngine;
using UnityEngine.SceneManagement;

// Switches between the game's scenes by build index; leaving the main scene is noted first. Also
// opens a web page (the store's comment page) outside the game.
public class SceneController : Singleton<SceneController>
{
    public bool inMainScene = true;

    public void OnEnterMainScene()
    {
        inMainScene = false;
    }

    public void OnSceneSwitch(int sceneIndex)
    {
        SceneManager.LoadScene(sceneIndex);
    }

    public void SceneGoToUrl(string url)
    {
        Application.OpenURL(url);
    }
}
