/*
 * A value type with two strings and an int SkillHurt, and no behavior.
 */
namespace UIPlugs.ScrollCircleMaker
{
	public struct SkillInfo
	{
		public string SkillName;

		public string SkillPath;

		public int SkillHurt;
	}
}
