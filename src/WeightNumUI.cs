using UnityEngine;

// A reward slot on the reward box screen, with the item it holds (a weapon's, when it holds one).
public class WeightNumUI : MonoBehaviour
{
    public class WeaponRes
    {
        public int weaponId;
    }

    public class ResItem
    {
        public WeaponRes weapon;
    }

    public ResItem resItem;
}
