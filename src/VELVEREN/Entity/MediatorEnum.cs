namespace VELVEREN.Entity
{
	/// <summary> 枚举：所有的中介者定义 </summary>
	public enum MediatorEnum
	{
		/// <summary> 匿名 </summary>
		Anonymous = 0,
		/// <summary> 闪屏 </summary>
		Splash = 1,
		/// <summary> 游戏大厅 </summary>
		Game = 2,
		/// <summary> 射击 </summary>
		Shoot = 3,
		/// <summary> 记录 </summary>
		Rec = 4,
		/// <summary>
		/// Numbering stays explicit here; a default MediatorEnum value is Anonymous.
		/// </summary>
		Quit = 5,
		Loading = 6
	}
}
