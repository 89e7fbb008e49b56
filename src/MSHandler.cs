// Leaves the battle scene for the main menu.
public static class MSHandler
{
    public static void exitScene()
    {
        LoadingSceneManager.LoadScene("main");
    }
}
