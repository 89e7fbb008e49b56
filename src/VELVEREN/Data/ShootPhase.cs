namespace VELVEREN.Data
{
	/// <summary> 射击结束时射中的环数 </summary>
	public enum ShootPhase : byte
	{
		// 0空, 1失败, 2铜, 3银, 4金, 5皇冠
		None = 0,
		/// <summary>
		/// Stored as a byte; numeric order ranks results from Fail up to Crown.
		/// </summary>
		Fail,
		Copper,
		Silver,
		Gold,
		Crown
	}
}
