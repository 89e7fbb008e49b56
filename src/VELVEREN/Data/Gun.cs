using quarolio;

namespace VELVEREN.Data
{
    // A gun in the player's hand: the weapon it is and the parameters and field it shoots with.
    public class Gun
    {
        public WeaponDefine arm;
        public ParamSetting param;
        public Field field;
        public int bullets;

        public Gun(WeaponDefine weapon)
        {
            arm = weapon;
        }

        // Takes the weapon's parameters and reloads a full clip.
        public void ChangeParam(WeaponDefine weapon, ParamSetting setting, Field shootField)
        {
            arm = weapon;
            param = setting;
            field = shootField;
            bullets = setting.clip;
        }
    }
}
