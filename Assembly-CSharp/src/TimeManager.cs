using System;

public class TimeManager : MonoSingleton<TimeManager>
{
    TimeSpan serverTimeOffset;

    // The game's network side drops this when the sync is lost.
    public bool IsServerTimeSync { get; set; }

    public DateTime ServerTime
    {
        get { return DateTime.UtcNow + serverTimeOffset; }
    }

    public void SyncServerTime(DateTime serverTime)
    {
        serverTimeOffset = serverTime - DateTime.UtcNow;
        IsServerTimeSync = true;
    }
}
