using System.Collections.Generic;
using UnityEngine;

// The shop's display objects, one per item kind, each carrying an Item.
public class ShopPackageInfoOtherInterface
{
    public static readonly ShopPackageInfoOtherInterface Instance = new ShopPackageInfoOtherInterface();
    private readonly Dictionary<Enum_ItemType, GameObject> mObjects = new Dictionary<Enum_ItemType, GameObject>();

    public GameObject GetObject(Enum_ItemType type)
    {
        GameObject obj;
        if (!mObjects.TryGetValue(type, out obj) || obj == null)
        {
            obj = new GameObject(type.ToString());
            obj.AddComponent<Item>();
            mObjects[type] = obj;
        }
        return obj;
    }
}
