using UnityEngine.SceneManagement;

// The state after a board is cleared: it loads the scene that comes next.
public class BoardClear
{
    public string nextScene;

    public BoardClear(string nextScene)
    {
        this.nextScene = nextScene;
    }

    public void OnLoadScene()
    {
        SceneManager.LoadScene(nextScene);
    }
}
