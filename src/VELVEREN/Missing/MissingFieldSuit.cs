/*
 * Pairs a hierarchy location string with a shader name.
 */
namespace VELVEREN.Missing
{
	public class MissingFieldSuit
	{
		public string GoInHierarchy;
		public string ShaderName;
	}
}
