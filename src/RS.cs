// Resource paths of the shared UI prefabs.
public static class RS
{
    public const string NoEnoughCoinTips = "UI/NoEnoughCoinTips";
}
