/// <summary>
/// A vehicle as the player sees it: its id and its shop data.
/// </summary>
public class UserTank
{
	public int id;
	public TankInfo info = new TankInfo();
}

public class TankInfo
{
	/// <summary>The full list price.</summary>
	public int price;
}
