using System.Collections.Generic;
using UnityEngine;

// The shop package's showcase object of each item kind (Resources/Prefab/UI/Shop/<kind>), made
// once, with the skin that shows the item.
public class ShopPackageInfoOtherInterface : Singleton<ShopPackageInfoOtherInterface>
{
    private readonly Dictionary<Enum_ItemType, GameObject> objects = new Dictionary<Enum_ItemType, GameObject>();

    public GameObject GetObject(Enum_ItemType type)
    {
        if (!objects.TryGetValue(type, out GameObject showcase) || showcase == null)
        {
            showcase = Object.Instantiate(Resources.Load<GameObject>("Prefab/UI/Shop/" + type));
            showcase.GetOrAddComponent<ItemSkin>();
            objects[type] = showcase;
        }
        return showcase;
    }
}
