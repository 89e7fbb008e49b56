/*
 * A static map from string keys to integer target types. It has no initializer, so it stays null
 * until assigned elsewhere.
 */
using System.Collections.Generic;

public class TargetTypeManager
{
	public static Dictionary<string, int> targetType;
}
