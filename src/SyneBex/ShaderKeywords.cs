using System;
using System.Collections.Generic;

namespace SyneBex
{
	// Token: 0x020002ED RID: 749
	[Serializable]
	public class ShaderKeywords
	{
		// Token: 0x040018B2 RID: 6322
		public string shaderName;

		// Token: 0x040018B3 RID: 6323
		public string path;

		// Token: 0x040018B4 RID: 6324
		public List<string> keywordsUsedList;

		// Token: 0x040018B5 RID: 6325
		public bool expand;

		// Token: 0x040018B6 RID: 6326
		public bool selected;
	}
}
