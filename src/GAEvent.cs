/// <summary>
/// The parts of an analytics event.
/// </summary>
public static class GAEvent
{
	public enum Category
	{
		SpecialOffer
	}

	/// <summary>Each action is named after the handler that logs it.</summary>
	public enum Action
	{
		OnRecieveFreeTankClick,
		OnBackClicked
	}

	public enum Subject
	{
		FreeVehicle
	}

	public enum Label
	{
		Accepted,
		Rejected
	}
}
