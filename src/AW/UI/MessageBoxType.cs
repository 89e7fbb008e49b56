namespace AW.UI
{
    // The kinds of message box a screen can raise.
    public enum MessageBoxType
    {
        Normal,
        InterstitialAD
    }

    // The dialogs opened by path.
    public enum DialogPathEnum
    {
        AppStartup
    }
}
