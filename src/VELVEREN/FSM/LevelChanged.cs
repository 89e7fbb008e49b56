/*
 * Holds the current and target level names as two strings.
 */
using System;

namespace VELVEREN.FSM
{
	public class LevelChanged
	{
		public String curLevel;
		public String targetLevel;
	}
}
