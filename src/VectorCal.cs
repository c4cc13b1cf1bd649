using UnityEngine;

/// <summary>
/// Vector helpers for turning the fighters.
/// </summary>
public class VectorCal
{
	/// <summary>
	/// Signed yaw in degrees that turns the planar direction from into to, in (-180, 180];
	/// positive turns clockwise seen from above, as a rising eulerAngles.y does. A zero vector has
	/// no direction and gives 0.
	/// </summary>
	public static float GetAngleBetweenVec3(Vector3 from, Vector3 to)
	{
		if ((from.x == 0f && from.z == 0f) || (to.x == 0f && to.z == 0f))
		{
			return 0f;
		}
		float fromYaw = (float)(System.Math.Atan2(from.x, from.z) * 180.0 / System.Math.PI);
		float toYaw = (float)(System.Math.Atan2(to.x, to.z) * 180.0 / System.Math.PI);
		return MathCal.ChangeAngleIn180(toYaw - fromYaw);
	}
}
