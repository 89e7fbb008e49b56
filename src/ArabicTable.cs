using System.Collections.Generic;

internal class ArabicTable
{
	/// <summary>
	/// Both fields are static, so every caller shares one table.
	/// </summary>
	private static List<ArabicMapping> mapList;

	private static ArabicTable arabicMapper;

	internal static ArabicTable ArabicMapper { get; }

	internal int Convert(int toBeConverted)
	{
		int result = default(int);
		return result;
	}
}
