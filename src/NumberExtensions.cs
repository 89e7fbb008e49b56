using System;

// Number helpers of the timers: the time between two timestamps (seconds) and formatted numbers.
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
}
