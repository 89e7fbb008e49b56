// Large amounts in short form: 999 stays "999", 12345 becomes "12.3K", 4500000 becomes "4.5M".
public static class AbbrConverter
{
	private static readonly string[] units = { "", "K", "M", "B", "T" };

	public static string convert(long amount)
	{
		double value = amount;
		int unit = 0;
		// Divides by 1000 per unit up to "T"; larger amounts keep growing there, so
		// 5,000,000,000,000,000 shows as "5000T".
		while (System.Math.Abs(value) >= 1000 && unit < units.Length - 1)
		{
			value /= 1000;
			unit++;
		}
		// Floor cuts to one decimal without rounding up, so 12999 shows as "12.9K" rather than
		// "13K".
		return unit == 0 ? amount.ToString() : (System.Math.Floor(value * 10) / 10).ToString("0.#", System.Globalization.CultureInfo.InvariantCulture) + units[unit];
	}
}
