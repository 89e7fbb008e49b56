// The card system's difficulty key of a level index (counted from 0): two a level from 4, so the
// levels after each tenth (11, 21, 31) give 24, 44 and 64.
public static class CardData
{
    public static int CardSystemCalculationDifficulty(int levelIndex)
    {
        return levelIndex * 2 + 4;
    }
}
