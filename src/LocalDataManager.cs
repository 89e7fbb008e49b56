using quarolio.data;

// The player's local data as the settlement uses it: the kind of level being played, and the
// currencies paid to the player (saved at once).
public class LocalDataManager
{
    public Global.GameLevelType mLevelMode;

    public void SetCurrency(Global.CurrencyType type, int count)
    {
        PlayerInfo player = DataManager.Manager<PlayerManager>().GetCurPlayer();
        switch (type)
        {
            case Global.CurrencyType.Dollar:
                player.Dollars += count;
                break;
            case Global.CurrencyType.Diamond:
                player.Diamonds += count;
                break;
        }
        DataManager.Manager<PlayerManager>().Save();
    }

    // The id a log gives the panel a video was cast from: its kind, or "none".
    public string GetCastId(UnityEngine.MonoBehaviour panel)
    {
        return panel == null ? "none" : panel.GetType().Name;
    }
}
