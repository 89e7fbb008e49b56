/*
 * Keeps one lazily created pool that hands out objects: GetObj reuses a recycled TextItem of the
 * given currency type, reactivating it, and only otherwise instantiates a prefab loaded from
 * Resources by path, caching that prefab by the same path. RecycleObj deactivates an item and
 * files it under its type for later reuse.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using static Global;

public class ObjectPool
{
	private static ObjectPool instance;
	// The pooled decal an arrow leaves where it hits.
	public const string ArrowDecalObj = "Effect/ArrowDecal";
	
	private Dictionary<CurrencyType, List<TextItem>> pool;
	private Dictionary<string, GameObject> prefabs;

	public static ObjectPool GetInstance()
	{
		if (instance == null)
		{
			instance = new ObjectPool { pool = new Dictionary<CurrencyType, List<TextItem>>(), prefabs = new Dictionary<string, GameObject>() };
		}
		return instance;
	}
	//获取
	public GameObject GetObj(CurrencyType type, string objName)
	{
		List<TextItem> items;
		// Reuse is chosen by type alone, so objName matters only when that type's list is empty.
		if (pool.TryGetValue(type, out items) && items.Count > 0)
		{
			// Taking the last item lets RemoveAt avoid shifting the list.
			TextItem item = items[items.Count - 1];
			items.RemoveAt(items.Count - 1);
			item.gameObject.SetActive(true);
			return item.gameObject;
		}
		GameObject prefab;
		if (!prefabs.TryGetValue(objName, out prefab))
		{
			prefab = Resources.Load<GameObject>(objName);
			prefabs[objName] = prefab;
		}
		return Object.Instantiate(prefab);
	}
	//回收
	public void RecycleObj(CurrencyType type, TextItem item)
	{
		item.gameObject.SetActive(false);
		if (!pool.ContainsKey(type))
		{
			pool[type] = new List<TextItem>();
		}
		pool[type].Add(item);
	}
	public void OnClear()
	{
	}
}
