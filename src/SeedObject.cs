using UnityEngine;

// The random seed of the local-coin mode, kept between sessions.
public class SeedObject
{
    public static readonly SeedObject Instance = new SeedObject();

    public int seed;

    public void LoadSeedData()
    {
        seed = PlayerPrefs.GetInt("SeedData", 0);
    }
}
