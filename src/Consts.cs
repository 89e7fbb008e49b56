// The names of the events sent through the game's facade.
public static class Consts
{
    public const string E_SetViewportAlignment = "E_SetViewportAlignment";
    public const string E_SetFooterAlignment = "E_SetFooterAlignment";
    public const string E_SetDummyMenu = "E_SetDummyMenu";
    public const string E_DelayEnterSceneType = "E_DelayEnterSceneType";
    public const string F_ADDVIEW_UPDATE = "F_ADDVIEW_UPDATE";
}
