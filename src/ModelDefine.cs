// The keys of the values a challenge model keeps.
public static class ModelDefine
{
    public enum DataType
    {
        LevelStar,
        LikeGld,
        DoubleCoin,
        ExtraItem,
        AdditionalProps,
        Score,
        CoinCount
    }
}
