using quarolio;
using quarolio.data;

// Gives the player items: a weapon (Global.ItemType.Weapon) is had from then on, equipment gets
// count fragments; the player is saved when asked.
public class ItemManager : Singleton<ItemManager>
{
    public void InItProp(int itemType, int itemId, int count, bool save)
    {
        PlayerInfo player = DataManager.Manager<PlayerManager>().GetCurPlayer();
        if (itemType == (int)global::Global.ItemType.Weapon)
        {
            player.Weapons[itemId] = WeaponState.Own;
        }
        else
        {
            player.FragmentCollected.TryGetValue(itemId, out int had);
            player.FragmentCollected[itemId] = had + count;
            PlayerModel.I.CheckAddMate();
        }
        if (save)
        {
            DataManager.Manager<PlayerManager>().Save();
        }
    }
}
