using System.Collections.Generic;

/// <summary>
/// The player's profile as the server sends it.
/// </summary>
public static class ProfileInfo
{
	public enum PriceCurrency
	{
		Gold,
		Silver
	}

	/// <summary>The player's vehicles by id.</summary>
	public static readonly Dictionary<int, UserTank> tanks = new Dictionary<int, UserTank>();

	public static int Level { get; set; }
}
