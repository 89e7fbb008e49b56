/*
 * Tags numbered 1 to 7 mark JSON node kinds, and zero has no name.
 */
using System;

namespace com.adjust.sdk
{
	public enum JSONBinaryTag
	{
		Array = 1,
		Class,
		Value,
		IntValue,
		DoubleValue,
		BoolValue,
		FloatValue
	}
}
