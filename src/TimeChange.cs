using System;

// Dates as the game counts them.
public class TimeChange
{
    public static readonly TimeChange instance = new TimeChange();

    public bool IsToday(DateTime time)
    {
        return time.Date == DateTime.Today;
    }
}
