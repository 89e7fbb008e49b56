// The reserve bullets of the weapon in hand, as the player has them.
public static class ReserveBulletsService
{
    public static int getCurrNum()
    {
        quarolio.data.PlayerInfo player = DataManager.Manager<PlayerManager>().GetCurPlayer();
        int bullets;
        return player.WeaponsBullets.TryGetValue(player.WeaponInUseCS, out bullets) ? bullets : 0;
    }
}
