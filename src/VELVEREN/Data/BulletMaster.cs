using System.Collections.Generic;
using quarolio;

namespace VELVEREN.Data
{
    // The player's guns: one for automatic and one for single shots, and the hand that holds them.
    public class BulletMaster : Singleton<BulletMaster>
    {
        private readonly Dictionary<bool, Gun> guns = new Dictionary<bool, Gun>();
        public Hand hand;
        public int gunType;

        public void summon(WeaponDefine arm, bool rightAuto, bool leftAuto)
        {
            guns.Clear();
            guns[rightAuto] = new Gun(arm);
            guns[leftAuto] = new Gun(arm);
        }

        public void SwitchHand(Hand whichHand, int type)
        {
            hand = whichHand;
            gunType = type;
        }

        public Gun chooseGun(bool auto, int zbType)
        {
            return guns[auto];
        }
    }
}
