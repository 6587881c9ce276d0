/*
 * Tells whether two floats differ by less than tolerance, 0.0001 by default.
 */
using System;

public static class HelpTools
{
	public static bool Approximately(float a, float b, float tolerance = 0.0001f)
	{
		return Math.Abs(a - b) < tolerance;
	}
}
