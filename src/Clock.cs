using System;

public static class Clock
{
	/// <summary>
	/// Countdown text "H:MM:SS", the hours padded to two digits when asked; negative time shows as
	/// zero.
	/// </summary>
	public static string GetTimerString(long seconds, bool padHours)
	{
		var time = TimeSpan.FromSeconds(Math.Max(0, seconds));
		return string.Format(padHours ? "{0:00}:{1:00}:{2:00}" : "{0}:{1:00}:{2:00}", (long)time.TotalHours, time.Minutes, time.Seconds);
	}
}
