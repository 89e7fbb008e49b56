using quarolio;

// The names the reward box and the slot machine read on the weapon and mate equipment rows.
public static class RewardDefineEx
{
    extension(WeaponDefine weapon)
    {
        public int Id => weapon.id;

        // 1 for a gun (weapon kind 1), a secondary weapon beside the bows.
        public int IsSecondary => weapon.weaponKind;
    }

    extension(MateEquipmentDefine equip)
    {
        public int EquipId => equip.ID;

        // The equipment's class is its mate.
        public int EquipClass => equip.MateId;

        public int mateId => equip.MateId;

        // The weapon that comes with the equipment: the weapon of the same id.
        public int AwardWeaponId => equip.ID;
    }
}
