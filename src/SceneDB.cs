using System.Collections.Generic;
using System.Linq;
using Http.Proto;
using quarolio;
using quarolio.data;

// The game's data as a scene reads it: the dungeon run and the weapon kits the player carries.
public class SceneDB
{
    public DungonLevelManager GetDungonLevel()
    {
        return DungonLevelManager.Instance;
    }

    // The weapons the player has, each with its bullets and full clip.
    public List<ItemRet> GetKitList()
    {
        PlayerInfo player = DataManager.Manager<PlayerManager>().GetCurPlayer();
        return player.Weapons.Where(w => w.Value == WeaponState.Own).Select(w => GetKit(w.Key)).ToList();
    }

    public ItemRet GetKit(int weaponID)
    {
        PlayerInfo player = DataManager.Manager<PlayerManager>().GetCurPlayer();
        WeaponDefine weapon = DBManager.Instance.GetConfigById<WeaponDefine>(weaponID);
        int bullets;
        player.WeaponsBullets.TryGetValue(weaponID, out bullets);
        return new ItemRet { Id = weaponID, Amount = bullets, MaxAmount = weapon != null ? weapon.clip : 0 };
    }
}
