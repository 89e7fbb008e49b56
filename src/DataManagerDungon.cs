using System.Collections.Generic;
using System.Linq;
using ProtoDefine;
using quarolio;
using quarolio.data;

// The dungeon part of the game data: the weapons the dungeon gives and their bullets, saved with the player.
public partial class DataManager
{
    // The boss level of the dungeon being played (indexes the per-level tables below).
    public int DungonBossLV;

    // How much a boss level favours prefix-801 weapons in the reward draw.
    public float[] mDungonWeaponMinus = { 1f, 1.5f, 2f, 2.5f, 3f };

    public List<int> dungonWeaponSniper = new List<int>();
    public List<int> dungonWeaponShootgun = new List<int>();

    private Dictionary<int, int[]> _dungonWeaponProb;
    private Dictionary<int, PlayerItemValue> _lorryItemsCheck;

    // The draw weight of each dungeon weapon per boss level.
    public Dictionary<int, int[]> dungonWeaponProb
    {
        get
        {
            if (_dungonWeaponProb == null)
            {
                _dungonWeaponProb = DBManager.Instance.Tables.Weapon.Where(w => w.DungonProb != null).ToDictionary(w => w.id, w => w.DungonProb.ToArray());
            }
            return _dungonWeaponProb;
        }
    }

    // The dungeon weapons with their bullets (from the player's saved dungeon bullets).
    public Dictionary<int, PlayerItemValue> lorryItemsCheck
    {
        get
        {
            if (_lorryItemsCheck == null)
            {
                PlayerInfo player = Manager<PlayerManager>().GetCurPlayer();
                _lorryItemsCheck = dungonWeaponProb.Keys.ToDictionary(id => id, id => new PlayerItemValue
                {
                    count = player.DungonBullets.ContainsKey(id) ? player.DungonBullets[id] : 0,
                    Level = player.Weapons.ContainsKey(id) && player.Weapons[id] == WeaponState.Own ? 1 : 0
                });
            }
            return _lorryItemsCheck;
        }
    }

    public int CurMaxWeaponGrade
    {
        get { return Manager<WeaponManager>().GetMaxWeaponGrade(); }
    }

    public bool IsLorryWeapon(int weaponID)
    {
        return lorryItemsCheck.ContainsKey(weaponID);
    }

    public PlayerItemValue GetItemWeaponInfo(int weaponID)
    {
        PlayerItemValue value;
        lorryItemsCheck.TryGetValue(weaponID, out value);
        return value;
    }

    public int GetMaxWeaponCountsInLorry()
    {
        return DungonManager.DungonBulletPerGun;
    }

    // The number of weapons the player has.
    public int GetItemCount()
    {
        return Manager<PlayerManager>().GetCurPlayer().Weapons.Count(w => w.Value == WeaponState.Own);
    }

    // Adds fragments to a weapon; once they make it whole the player has it. addNew tells whether
    // they made a weapon the player had already (paid out in points instead).
    public PlayerItemValue GetItemWeaponFragmentData(int weaponID, int fragment, out bool addNew, bool save)
    {
        PlayerInfo player = Manager<PlayerManager>().GetCurPlayer();
        WeaponDefine weapon = DBManager.Instance.Tables.GetWeaponByid(weaponID);
        int have = player.WeaponFragments.ContainsKey(weaponID) ? player.WeaponFragments[weaponID] : 0;
        have += fragment;
        addNew = false;
        if (weapon != null && have >= weapon.maxFragmentCount)
        {
            have -= weapon.maxFragmentCount;
            addNew = player.Weapons.ContainsKey(weaponID) && player.Weapons[weaponID] == WeaponState.Own;
            player.Weapons[weaponID] = WeaponState.Own;
        }
        player.WeaponFragments[weaponID] = have;
        if (save)
        {
            UpdatePlayerDataTimely();
        }
        return GetItemWeaponInfo(weaponID);
    }

    // Writes the dungeon bullets back into the player and saves it.
    public void UpdatePlayerDataTimely()
    {
        PlayerInfo player = Manager<PlayerManager>().GetCurPlayer();
        foreach (KeyValuePair<int, PlayerItemValue> item in lorryItemsCheck)
        {
            player.DungonBullets[item.Key] = item.Value.count;
        }
        Manager<PlayerManager>().Save();
    }

    // Keeps the player's data (saved on the device).
    public void OnlySendUpdatePlayersInfo(PlayerInfo player)
    {
        Manager<PlayerManager>().Save();
    }
}
