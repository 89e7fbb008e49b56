using quarolio;
using UnityEngine.SceneManagement;

public partial class DungonLevelEnterPanel
{
    // Plays a dungeon level: it becomes the current level and the game scene loads.
    private void GoToGaming(int levelId)
    {
        LevelSys.Instance().CurLevel = levelId;
        SceneManager.LoadScene(Scenes.GAME);
    }
}
