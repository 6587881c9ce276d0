using System.Collections.Generic;

/// <summary>
/// The game's texts by key, formatted with their arguments.
/// </summary>
public static class Localizer
{
	static readonly Dictionary<string, string> texts = new Dictionary<string, string>
	{
		{ "lblFreeCamo", "Free camouflage: +{0}% damage" },
		{ "lblFreeTankDetails", "Buy 250 gold for {0} and get a vehicle for free" }
	};

	public static string GetText(string key, params object[] args)
	{
		return string.Format(texts[key], args);
	}
}
