using System.Collections.Generic;
using System.Linq;
using quarolio;
using UnityEngine;

// The weapon models by weapon id, in two heaps: the battle models (their WeaponRes prefab) and
// the showcase models (weaponShow/<id>).
public class WeaponHeap : Singleton<WeaponHeap>
{
    public List<Dictionary<int, GameObject>> heapList = new List<Dictionary<int, GameObject>>
    {
        DBManager.Instance.Tables.WeaponRes.ToDictionary(r => r.id, r => Resources.Load<GameObject>(r.prefabName)),
        DBManager.Instance.Tables.Weapon.ToDictionary(w => w.id, w => Resources.Load<GameObject>("weaponShow/" + w.id))
    };
}
