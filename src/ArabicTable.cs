using System.Collections.Generic;

internal class ArabicTable
{
	/// <summary>
	/// Both fields are static, so every caller shares one table.
	/// </summary>
	private static List<ArabicMapping> mapList;

	private static ArabicTable arabicMapper;

	// Each Arabic letter (U+0621..U+064A and the Persian letters) and its isolated presentation form; the final,
	// initial and medial forms follow it in Unicode (isolated + 1, + 2, + 3). The forms are IsolatedArabicLetters' values.
	private static readonly int[,] letters =
	{
		{ 0x0621, 0xFE80 }, { 0x0622, 0xFE81 }, { 0x0623, 0xFE83 }, { 0x0624, 0xFE85 }, { 0x0625, 0xFE87 }, { 0x0626, 0xFE89 },
		{ 0x0627, 0xFE8D }, { 0x0628, 0xFE8F }, { 0x0629, 0xFE93 }, { 0x062A, 0xFE95 }, { 0x062B, 0xFE99 }, { 0x062C, 0xFE9D },
		{ 0x062D, 0xFEA1 }, { 0x062E, 0xFEA5 }, { 0x062F, 0xFEA9 }, { 0x0630, 0xFEAB }, { 0x0631, 0xFEAD }, { 0x0632, 0xFEAF },
		{ 0x0633, 0xFEB1 }, { 0x0634, 0xFEB5 }, { 0x0635, 0xFEB9 }, { 0x0636, 0xFEBD }, { 0x0637, 0xFEC1 }, { 0x0638, 0xFEC5 },
		{ 0x0639, 0xFEC9 }, { 0x063A, 0xFECD }, { 0x0641, 0xFED1 }, { 0x0642, 0xFED5 }, { 0x0643, 0xFED9 }, { 0x0644, 0xFEDD },
		{ 0x0645, 0xFEE1 }, { 0x0646, 0xFEE5 }, { 0x0647, 0xFEE9 }, { 0x0648, 0xFEED }, { 0x0649, 0xFBFC }, { 0x064A, 0xFEF1 },
		{ 0x067E, 0xFB56 }, { 0x0686, 0xFB7A }, { 0x0698, 0xFB8A }, { 0x06AF, 0xFB92 }, { 0x06A9, 0xFB8E }
	};

	private ArabicTable()
	{
		mapList = new List<ArabicMapping>();
		for (int i = 0; i < letters.GetLength(0); i++)
		{
			mapList.Add(new ArabicMapping { from = letters[i, 0], to = letters[i, 1] });
		}
	}

	internal static ArabicTable ArabicMapper
	{
		get
		{
			if (arabicMapper == null)
			{
				arabicMapper = new ArabicTable();
			}
			return arabicMapper;
		}
	}

	// The isolated presentation form of an Arabic letter; any other character comes back as it is.
	internal int Convert(int toBeConverted)
	{
		foreach (ArabicMapping mapping in mapList)
		{
			if (mapping.from == toBeConverted)
			{
				return mapping.to;
			}
		}
		return toBeConverted;
	}
}
