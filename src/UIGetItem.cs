using System.Collections.Generic;
using UnityEngine;

/// <summary> 获取到物品的信息元数据结构 </summary>
public class UIGetItem
{
	/// <summary> 得到物品的ID </summary>
	public int itemId;

	/// <summary> 得到物品的数量 </summary>
	public int count;

	/// <summary> 得到物品的类型 </summary>
	public UIGetTips.GetItemType type;

	// The items got together: each item's id and amount.
	public class ItemEntry
	{
		public int iTemId;
		public int amount;
	}

	public List<ItemEntry> Items = new List<ItemEntry>();
}
