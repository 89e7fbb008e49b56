// The home panel: whether it opens for the first time since a result (it then shows its reward).
public static class HomePanelController
{
    public static bool IsFirst;
}
