using System.Globalization;

// Reads the values of the CSV config files.
public static class CsvParser
{
    // A whole number; an empty or unreadable cell is 0.
    public static int ParseInt(string cell)
    {
        int value;
        return int.TryParse(cell, NumberStyles.Integer, CultureInfo.InvariantCulture, out value) ? value : 0;
    }
}
