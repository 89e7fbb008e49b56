using System;
using System.Linq;
using UnityEngine;

// Number helpers of the timers: the time between two timestamps (seconds) and formatted numbers;
// the larger or smaller of two numbers, whether a number is one of some values, numbers as text.
public static class NumberExtensions
{
    public static TimeSpan subtract(this long timestamp, long earlier)
    {
        return TimeSpan.FromSeconds(timestamp - earlier);
    }

    public static string toStr(this int value, string format)
    {
        return value.ToString(format);
    }

    public static float GetMax(this float value, float other)
    {
        return Mathf.Max(value, other);
    }

    public static float GetMin(this float value, float other)
    {
        return Mathf.Min(value, other);
    }

    public static bool IsEither(this int value, params int[] values)
    {
        return values.Contains(value);
    }

    // A number written as text, and back.
    public static int Int(this string text)
    {
        return int.Parse(text);
    }

    public static string Str(this int value)
    {
        return value.ToString();
    }
}
