// Stand-in for the UIPanel names that the game's Lua bridge is keyed by (NGUI/Lua side not available).
public static class UIPanel
{
    public const string Panel_SlotMachine = "Panel_SlotMachine";
}
