// Stand-in for FingerGestures: distance units and their conversion through the screen's dpi.
using UnityEngine;

/// <summary>
/// Units a gesture distance can be given in.
/// </summary>
public enum DistanceUnit
{
	Pixels,
	Centimeters,
}

/// <summary>
/// value.Convert(from, to), as MySwipeRecognizer turns its centimetre threshold into pixels.
/// </summary>
public static class DistanceUnitExtensions
{
	public static float Convert(this float value, DistanceUnit from, DistanceUnit to)
	{
		return FromInches(ToInches(value, from), to);
	}

	static float ToInches(float value, DistanceUnit unit)
	{
		return unit == DistanceUnit.Pixels ? value / Screen.dpi : value / 2.54f;
	}

	static float FromInches(float inches, DistanceUnit unit)
	{
		return unit == DistanceUnit.Pixels ? inches * Screen.dpi : inches * 2.54f;
	}
}
