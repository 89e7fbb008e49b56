/*
 * Four sort choices, with each Dir value followed by its Z variant.
 */
namespace UIPlugs.ScrollCircleMaker
{
	public enum ScrollSort
	{
		FrontDir,
		FrontZDir,
		BackDir,
		BackZDir
	}
}
