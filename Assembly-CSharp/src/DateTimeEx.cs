public static class DateTimeEx
{
    /// <summary>
    /// H:MM:SS, with the hours not capped at a day.
    /// </summary>
    public static string SecondsToHourMinutesString(double seconds)
    {
        long s = (long)seconds;
        return string.Format("{0}:{1:00}:{2:00}", s / 3600, s / 60 % 60, s % 60);
    }
}
