/*
 * A value type pairing a Content string with an integer PageNum.
 */
namespace UIPlugs.ScrollCircleMaker
{
	public struct PageInfo
	{
		public string Content;

		public int PageNum;
	}
}
