using UnityEngine.SceneManagement;

// The scene names the game checks: the boot scene, the flying animation between levels and the game scene.
public static class Scenes
{
    public const string BOOT = "Boot";
    public const string FLYANI = "FlyAni";
    public const string GAME = "Game";

    public static bool IsCurGameSceneName(this Scene scene)
    {
        return scene.name == GAME;
    }
}
