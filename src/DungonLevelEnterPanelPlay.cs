using UnityEngine.SceneManagement;

public partial class DungonLevelEnterPanel
{
    // Plays a dungeon level: it is entered as every level is (the level played and the level tool's level) and the game scene loads.
    private void GoToGaming(int levelId)
    {
        EnterViewPanel.OnLevelEnter(levelId);
        SceneManager.LoadScene(Scenes.GAME);
    }
}
