using System.Collections.Generic;
using UnityEngine;

// The coins lying on the battle field, cleared when the level ends.
public class BundleController : MonoBehaviour
{
    public static BundleController instance;

    public List<GameObject> coins = new List<GameObject>();

    private void Awake()
    {
        instance = this;
    }

    public void ClearAllCoins()
    {
        foreach (GameObject coin in coins)
        {
            Destroy(coin);
        }
        coins.Clear();
    }
}
