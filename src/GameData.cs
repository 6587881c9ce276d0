/// <summary>
/// Game-wide state: which game this build is, and the server's time.
/// </summary>
public static class GameData
{
	/// <summary>The game this build is; a setting of the build.</summary>
	public static Game CurrentGame { get; set; }

	/// <summary>Unix seconds of server time; 0 until the server's time is set.</summary>
	public static double CurrentTimeStamp { get; set; }

	public static bool IsGame(Game game)
	{
		return CurrentGame == game;
	}
}

public enum Game
{
	Other,
	ToonWars
}
