using System;

// The time the game goes by, as a unix timestamp in seconds.
public class ServerTimeSync
{
    public long CurServerTimestamp
    {
        get { return DateTimeOffset.UtcNow.ToUnixTimeSeconds(); }
    }
}
