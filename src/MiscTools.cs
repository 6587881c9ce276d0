using System;

public static class MiscTools
{
	/// <summary>
	/// The date of a Unix timestamp in seconds: UTC, or local time when asked.
	/// </summary>
	public static DateTime TimestampToDate(double seconds, bool local)
	{
		var date = DateTime.UnixEpoch.AddSeconds(seconds);
		return local ? date.ToLocalTime() : date;
	}
}
