/// <summary>
/// Angle helpers.
/// </summary>
public class MathCal
{
	/// <summary>
	/// Wraps an angle in degrees into (-180, 180]: 270 gives -90, -180 gives 180.
	/// </summary>
	public static float ChangeAngleIn180(float angle)
	{
		angle = angle % 360f;
		if (angle > 180f)
		{
			angle -= 360f;
		}
		else if (angle <= -180f)
		{
			angle += 360f;
		}
		return angle;
	}
}
