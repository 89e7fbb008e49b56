using UnityEngine;

namespace VELVEREN.Entity
{
	/// <summary> 中介者要求实现的接口 </summary>
	public interface IMediatorPlug
	{
		/// <summary> 获得该中介者对象的Gameobject显示 </summary>
		GameObject GetView();
	}
}
