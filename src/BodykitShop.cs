using System.Collections.Generic;

/// <summary>
/// The body kit items of one kind by id, filled from the server's data.
/// </summary>
public class BodykitShop<T>
{
	public static readonly BodykitShop<T> Instance = new BodykitShop<T>();

	public readonly Dictionary<int, T> items = new Dictionary<int, T>();

	public T GetItemById(int id)
	{
		return items[id];
	}
}
