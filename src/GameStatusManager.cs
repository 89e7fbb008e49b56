using UnityEngine;
using UnityEngine.SceneManagement;

// The game's status (screen) and the one before it; changing status loads its scene, and each
// practice fight counts one more career (kept in PlayerPrefs).
public class GameStatusManager : Singleton<GameStatusManager>
{
    private GameStatus status;
    private GameStatus preStatus;

    public int CareerNum
    {
        get { return PlayerPrefs.GetInt("CareerNum", 0); }
    }

    public GameStatus GetPreGameStatus()
    {
        return preStatus;
    }

    public void EnterGameStatus(GameStatus status)
    {
        this.status = status;
    }

    public void EnterPreGameStatus(GameStatus status)
    {
        preStatus = status;
    }

    public void ChangeGameStatus(GameStatus status)
    {
        this.status = status;
        if (status == GameStatus.PracticeFight)
            PlayerPrefs.SetInt("CareerNum", CareerNum + 1);
        SceneManager.LoadScene(status.ToString());
    }
}
