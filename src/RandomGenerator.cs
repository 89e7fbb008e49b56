// A seeded random sequence: the same seed gives the same picks, so a level's targets come out
// the same each time it loads.
public class RandomGenerator
{
    private readonly System.Random mRandom;

    public RandomGenerator(int seed)
    {
        mRandom = new System.Random(seed);
    }

    // 0 to max - 1.
    public int next(int max)
    {
        return mRandom.Next(max);
    }

    // min to max - 1.
    public int next(int min, int max)
    {
        return mRandom.Next(min, max);
    }
}
