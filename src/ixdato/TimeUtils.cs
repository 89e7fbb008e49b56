using System;

namespace ixdato
{
    // Day bounds as Unix timestamps (seconds) in the device's local time.
    public static class TimeUtils
    {
        public static long GetTodayStartTimeStamp()
        {
            return new DateTimeOffset(DateTime.Today).ToUnixTimeSeconds();
        }

        public static long GetTodayEndTimeStamp()
        {
            return GetTodayStartTimeStamp() + 24 * 60 * 60 - 1;
        }
    }
}
