using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using static Global;

/// <summary>
/// Plain class, not a MonoBehaviour, so it gets no Unity lifecycle callbacks.
/// </summary>
public class ObjectPool
{
	private static ObjectPool instance;
	// The pooled decal an arrow leaves where it hits.
	public const string ArrowDecalObj = "Effect/ArrowDecal";
	
	/// <summary>
	/// Separate item list for each currency type.
	/// </summary>
	private Dictionary<CurrencyType, List<TextItem>> pool;
	private Dictionary<string, GameObject> prefabs;

	public static ObjectPool GetInstance()
	{
		return default(ObjectPool);
	}
	//获取
	public GameObject GetObj(CurrencyType type, string objName)
	{
		return default(GameObject);
	}
	//回收
	public void RecycleObj(CurrencyType type, TextItem item)
	{
	}
	public void OnClear()
	{
	}
}
