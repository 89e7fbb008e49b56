// The running game: its status manager.
public static class GameMain
{
    public static GameStatusManager gs
    {
        get { return GameStatusManager.Instance; }
    }
}
