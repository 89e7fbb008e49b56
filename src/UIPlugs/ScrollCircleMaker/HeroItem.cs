/*
 * A value type holding two strings, HeroIMG and HeroName, with no behavior.
 */
namespace UIPlugs.ScrollCircleMaker
{
	public struct HeroItem
	{
		public string HeroIMG;

		public string HeroName;
	}
}
