/*
 * Bit flags for what to update locally; combine them with bitwise OR.
 */
using System;

namespace VELVEREN.Data
{
	[Flags]
	public enum UpdateLocal
	{
		none		= 0,
		update_cfg	= 1 << 0,	// 1
		update_assetbundle	= 1 << 1,	// 2
	}
}
