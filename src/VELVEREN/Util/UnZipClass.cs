using System.Runtime.InteropServices;
using ICSharpCode.SharpZipLib.Core;
using ICSharpCode.SharpZipLib.Zip;

namespace VELVEREN.Util
{
	public class UnZipClass
	{
		/// <summary>
		/// exclude carries [Optional], so C# callers may omit it, and it then arrives as null.
		/// </summary>
		public bool UnZip(string ZippedFile, string TargetFile, [Optional] string exclude)
		{
			return false;
		}		
	}
}
