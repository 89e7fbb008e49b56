/*
 * Flags in distinct bits, so a cache choice and a source kind can be ORed together.
 */
using System;

namespace VELVEREN.Loader
{
	/// <summary> 加载时需要用到的常量和范型 </summary>
	[Flags]
	public enum ResCacheMode
	{
		No_Cache = 1,    // 01
		Cache = 2,       // 10

		Prefab = 4,		// 000100
		AssetBundle = 8,  // 001000

		SceneAdditive = 16	// 10000 逐场景加载
	}
}
