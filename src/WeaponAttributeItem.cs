using UnityEngine;

// One attribute row of the practice menu's weapon.
public class WeaponAttributeItem : MonoBehaviour
{
}
