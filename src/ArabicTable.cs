/*
 * Maps Arabic and Persian letter code points to the int value of their isolated presentation form,
 * through one lazily built instance. The first read of ArabicMapper builds that instance, and its
 * constructor fills the static list from the letters table. Convert then scans the list in table
 * order. Characters not in the table pass through unchanged.
 */
using System.Collections.Generic;

internal class ArabicTable
{
	/// <summary>
	/// Stays null until ArabicMapper is first read. Convert is an instance method, and the only
	/// instance comes from the constructor, so the list is always filled before Convert can run.
	/// </summary>
	private static List<ArabicMapping> mapList;

	private static ArabicTable arabicMapper;

	// Each Arabic letter (U+0621..U+064A and the Persian letters) and its isolated presentation form; the final,
	// initial and medial forms follow it in Unicode (isolated + 1, + 2, + 3).
	private static readonly (int from, IsolatedArabicLetters to)[] letters =
	{
		(0x0621, IsolatedArabicLetters.Hamza), (0x0622, IsolatedArabicLetters.AlefMad), (0x0623, IsolatedArabicLetters.AlefHamza),
		(0x0624, IsolatedArabicLetters.WawHamza), (0x0625, IsolatedArabicLetters.AlefMaksoor), (0x0626, IsolatedArabicLetters.HamzaNabera),
		(0x0627, IsolatedArabicLetters.Alef), (0x0628, IsolatedArabicLetters.Ba), (0x0629, IsolatedArabicLetters.TaMarboota),
		(0x062A, IsolatedArabicLetters.Ta), (0x062B, IsolatedArabicLetters.Tha2), (0x062C, IsolatedArabicLetters.Jeem),
		(0x062D, IsolatedArabicLetters.H7aa), (0x062E, IsolatedArabicLetters.Khaa2), (0x062F, IsolatedArabicLetters.Dal),
		(0x0630, IsolatedArabicLetters.Thal), (0x0631, IsolatedArabicLetters.Ra2), (0x0632, IsolatedArabicLetters.Zeen),
		(0x0633, IsolatedArabicLetters.Seen), (0x0634, IsolatedArabicLetters.Sheen), (0x0635, IsolatedArabicLetters.S9a),
		(0x0636, IsolatedArabicLetters.Dha), (0x0637, IsolatedArabicLetters.T6a), (0x0638, IsolatedArabicLetters.T6ha),
		(0x0639, IsolatedArabicLetters.Ain), (0x063A, IsolatedArabicLetters.Gain), (0x0641, IsolatedArabicLetters.Fa),
		(0x0642, IsolatedArabicLetters.Gaf), (0x0643, IsolatedArabicLetters.Kaf), (0x0644, IsolatedArabicLetters.Lam),
		(0x0645, IsolatedArabicLetters.Meem), (0x0646, IsolatedArabicLetters.Noon), (0x0647, IsolatedArabicLetters.Ha),
		(0x0648, IsolatedArabicLetters.Waw), (0x0649, IsolatedArabicLetters.AlefMaksora), (0x064A, IsolatedArabicLetters.Ya),
		(0x067E, IsolatedArabicLetters.PersianPe), (0x0686, IsolatedArabicLetters.PersianChe), (0x0698, IsolatedArabicLetters.PersianZe),
		(0x06AF, IsolatedArabicLetters.PersianGaf), (0x06A9, IsolatedArabicLetters.PersianGaf2)
	};

	/// <summary>
	/// Private, so ArabicMapper alone creates the instance. The constructor adds one mapping per
	/// table entry, keeping the table's order and casting each enum value to int.
	/// </summary>
	private ArabicTable()
	{
		mapList = new List<ArabicMapping>();
		foreach (var letter in letters)
		{
			mapList.Add(new ArabicMapping { from = letter.from, to = (int)letter.to });
		}
	}

	internal static ArabicTable ArabicMapper
	{
		get
		{
			// Built on first use rather than when the type loads; every later read returns the
			// same instance.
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
		// Linear scan where the first match wins. Each code point occurs once in the table, so
		// order never changes the result. For example, 0x0628 returns the int of
		// IsolatedArabicLetters.Ba, while 0x0041 matches nothing and comes back as 0x0041.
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
