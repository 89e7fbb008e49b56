using ICSharpCode.SharpZipLib.Core;

namespace VELVEREN.Util
{
	// Token: 0x02000482 RID: 1154
	public delegate void ProgressHandler(object sender, ProgressEventArgs e);
}
