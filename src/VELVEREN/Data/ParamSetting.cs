using quarolio;

namespace VELVEREN.Data
{
    // One weapon's shooting parameters, taken from its Weapon table row.
    public class ParamSetting
    {
        public int weaponId;
        public int attack;
        public float speed;
        public int clip;
        public float reload;

        public ParamSetting(WeaponDefine weapon)
        {
            weaponId = weapon.id;
            attack = weapon.attack;
            speed = weapon.speed;
            clip = weapon.clip;
            reload = weapon.reload;
        }
    }
}
