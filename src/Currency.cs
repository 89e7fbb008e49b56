using System.Collections.Generic;

public class Currency
{
    public Global.CurrencyType type;
    public int value;

    public static Dictionary<int, Currency> GetCurrencyDict(string str)
    {
        // Starts as null and is returned unchanged, so callers get null, not an empty dictionary.
        Dictionary<int, Currency> dict = null;
        return dict;
    }
}
