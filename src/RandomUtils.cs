// A random whole number from min up to (not including) max.
public static class RandomUtils
{
	public static int GetRandom(int min, int max)
	{
		return UnityEngine.Random.Range(min, max);
	}
}
