/*
 * Holds an amount of one currency type, and parses a list cell of type:value pairs into currencies
 * keyed by their type as an int.
 */
using System.Collections.Generic;

public class Currency
{
    public const Global.CurrencyType Dollars = Global.CurrencyType.Dollar;
    public const Global.CurrencyType Diamond = Global.CurrencyType.Diamond;

    public Global.CurrencyType type;
    public int value;

    // "type:value&type:value" (a CSV cell's list), keyed by currency type; an empty string gives
    // an empty dictionary.
    public static Dictionary<int, Currency> GetCurrencyDict(string str)
    {
        Dictionary<int, Currency> dict = new Dictionary<int, Currency>();
        // RemoveEmptyEntries skips empty pieces, such as those left by a trailing '&'.
        foreach (string item in str.Split(new[] { '&' }, System.StringSplitOptions.RemoveEmptyEntries))
        {
            string[] pair = item.Split(':');
            Currency currency = new Currency();
            currency.type = (Global.CurrencyType)int.Parse(pair[0]);
            currency.value = int.Parse(pair[1]);
            // A repeated type overwrites the earlier entry, so "1:5&1:7" keeps only the value 7.
            dict[(int)currency.type] = currency;
        }
        return dict;
    }
}
