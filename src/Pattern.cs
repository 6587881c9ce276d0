/// <summary>
/// A camouflage pattern; damageGain is a fraction (0.1 is 10%).
/// </summary>
public class Pattern
{
	public double damageGain;
}
