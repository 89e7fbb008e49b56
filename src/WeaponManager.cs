using System.Linq;
using quarolio;
using quarolio.data;

// The player's weapons as a whole.
public class WeaponManager
{
    // The dungeon reward tier of the player: one above the best grade owned (1 when none).
    public int GetMaxWeaponGrade()
    {
        PlayerInfo player = DataManager.Manager<PlayerManager>().GetCurPlayer();
        return player.Weapons.Where(w => w.Value == WeaponState.Own)
            .Select(w => DBManager.Instance.GetConfigById<WeaponDefine>(w.Key))
            .Where(w => w != null).Select(w => w.grade + 1).DefaultIfEmpty(1).Max();
    }
}
