// Saves the player's data.
public class PlayerDataManager
{
    public void SaveData()
    {
        DataManager.Manager<PlayerManager>().Save();
    }
}
