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
}
