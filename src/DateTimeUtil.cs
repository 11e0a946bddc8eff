using System;

public static class DateTimeUtil
{
    /// <summary>
    /// Daylight saving offset in seconds.
    /// </summary>
    public static int dayLightOffsetTime;

    /// <summary>
    /// Now, in Unix milliseconds.
    /// </summary>
    public static long GetNowLong()
    {
        return DateTimeOffset.UtcNow.ToUnixTimeMilliseconds();
    }
}
