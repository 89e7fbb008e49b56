using quarolio.data;

// The fragments (chips) the player has: weapon chips are PlayerInfo.WeaponFragments, equipment
// chips PlayerInfo.FragmentCollected. Each change is saved.
public class DataProcessManager
{
    public class ChipData
    {
        public int IntgralChip;
    }

    public static readonly DataProcessManager instance = new DataProcessManager();

    private static PlayerInfo Player
    {
        get { return DataManager.Manager<PlayerManager>().GetCurPlayer(); }
    }

    // Adds received chips to a weapon's.
    public void SetWeaponChipData(int weaponId, int count)
    {
        Player.WeaponFragments[weaponId] = GetWeaponData(weaponId).IntgralChip + count;
        DataManager.Manager<PlayerManager>().Save();
    }

    // Adds received chips to an equipment's.
    public void GetNewEquipmentChipData(int equipId, int count)
    {
        Player.FragmentCollected[equipId] = GetEquipmentChipData(equipId).IntgralChip + count;
        PlayerModel.I.CheckAddMate();
        DataManager.Manager<PlayerManager>().Save();
    }

    public ChipData GetWeaponData(int weaponId)
    {
        Player.WeaponFragments.TryGetValue(weaponId, out int chips);
        return new ChipData { IntgralChip = chips };
    }

    public ChipData GetEquipmentChipData(int equipId)
    {
        Player.FragmentCollected.TryGetValue(equipId, out int chips);
        return new ChipData { IntgralChip = chips };
    }
}
