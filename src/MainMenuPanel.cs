// The main menu: whether it is shown on the way back from a battle or dungeon.
public static class MainMenuPanel
{
    public static bool isRetrunFromGamePlay;
}
