using UnityEngine;

namespace quarolio.data
{
    // What the shooter reads of the player: the weapon in hand and its bullets.
    public sealed partial class PlayerInfo
    {
        public bool IsCombo;

        public int weaponID
        {
            get { return WeaponInUseCS; }
        }

        public int id
        {
            get { return ArmID; }
        }

        // True while the weapon in hand has a bullet left; otherwise tells the player so.
        public bool CheckStaminaAndTipping()
        {
            int bullets;
            if (WeaponsBullets.TryGetValue(weaponID, out bullets) && bullets > 0)
            {
                return true;
            }
            Debug.Log("No bullet left for weapon " + weaponID);
            return false;
        }
    }
}
