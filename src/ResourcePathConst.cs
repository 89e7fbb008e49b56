// Prefab paths (under Resources) of effects and pop-ups.
public static class ResourcePathConst
{
    public const string TimelineFxBoxClean = "Effects/TimelineFxBoxClean";
    public const string LoadingPathNoEnoughCoin = "UI/NoEnoughCoin";
    public const string CommonEffectCodFx_ui_turmoil = "Effects/codFx_ui_turmoil";
}
