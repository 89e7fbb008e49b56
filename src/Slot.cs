using quarolio;
using quarolio.data;
using UnityEngine;

// The slot machine of the result screen, when the scene has one: it shows the player's capital of
// an item, taken on each update with the source it came from.
public class Slot : MonoBehaviour
{
    public static Slot Instance;
    public static int Capital;
    public static ShotBow.SOURCE LastSource;

    private void Awake()
    {
        Instance = this;
    }

    private void OnDestroy()
    {
        if (Instance == this)
        {
            Instance = null;
        }
    }

    public static void UpdateCapital(MiscItemType type, ShotBow.SOURCE source)
    {
        PlayerInfo player = DataManager.Manager<PlayerManager>().GetCurPlayer();
        Capital = type == MiscItemType.GOLD ? player.Coins : player.Keys;
        LastSource = source;
    }
}
