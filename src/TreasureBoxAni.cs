/// <summary> 宝箱动画的枚举 </summary>
public enum TreasureBoxAni
{
	/*宝箱动画枚举依次为闲置动画，打开动画，箱盖闲置动画，箱盖打开动画*/
    BoxIdle,		
	/// <summary>
	/// Values follow declaration order: BoxIdle 0, BoxOpen 1, CoverIdle 2, CoverOpen 3.
	/// </summary>
	BoxOpen,		
	CoverIdle,	
	CoverOpen		
}
