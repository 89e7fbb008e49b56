// The panels opened by name (their prefabs are Resources/UI/<name>).
public static class UIName
{
    public const string MateDetailUI = "MateDetailUI";
    public const string UnlockWeaponView = "UnlockWeaponView";
    public const string UnlockDollUI = "UnlockDollUI";
    public const string MainView = "MainView";
}
