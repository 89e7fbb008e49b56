// The UI panels UICtrlManager opens, by prefab name (under Resources/UI).
public static class UIConfig
{
    public const string BUY_BULLETS = "BuyBulletsUI";
}
