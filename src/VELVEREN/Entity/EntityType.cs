namespace VELVEREN.Entity
{
	/// <summary>
	/// Values start at 1, so a default EntityType of 0 matches no member.
	/// </summary>
	public enum EntityType
	{
		/// <summary> 纯UI实体 </summary>
		Entity_UI = 1,
		/// <summary> 作为中介的实体 </summary>
		Entity_MediatorPlug = 2,
		/// <summary> 基础实体（具备游戏演示功能） </summary>
		Entity_Base = 3,
		/// <summary> 会爆炸的AI目标（引爆桥梁） </summary>
		AIBoomTarget = 4
	}
}
