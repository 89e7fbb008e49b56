using quarolio;
using UnityEngine.SceneManagement;

public partial class DungonLevelEnterPanel
{
    // Plays a dungeon level: it becomes the current level and the level tool's level (the level
    // map's base level stays), and the game scene loads.
    private void GoToGaming(int levelId)
    {
        LevelSys.Instance().CurLevel = levelId;
        GameMenuInst.m_iChallengelID = levelId;
        SceneManager.LoadScene(Scenes.GAME);
    }
}
