/*
 * Reports whether a string is one or more ASCII digits; an empty string fails.
 */
using System.Text.RegularExpressions;
using UnityEngine;

namespace VELVEREN.Util
{
    public static class RegexHelper
    {
        public static bool isWholeNumber(string input)
        {
            Regex rg = new Regex("^[0-9]+$");
            return rg.IsMatch(input);
        }
    }
}
