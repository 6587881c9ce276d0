/// <summary>
/// Hands the game's events to the analytics service; the subject leads the label.
/// </summary>
public static class GoogleAnalyticsWrapper
{
	public static void LogEvent(CustomEventHitBuilder builder)
	{
		AnalyticsService.LogEvent(builder.Get<GAEvent.Category>(), builder.Get<GAEvent.Action>(),
			builder.Get<GAEvent.Subject>() + " " + builder.Get<GAEvent.Label>(), builder.Value);
	}
}
