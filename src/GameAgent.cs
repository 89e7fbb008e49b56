// The loading screen's line of text, changed while assets load.
public static class GameAgent
{
    public static string loadingText = "";

    public static void ChangeLoadingText(string text, float? progress = null)
    {
        loadingText = text;
    }
}
