/// <summary>
/// How gently Arrive brakes: the value divides the distance (dist / (value * 0.3)), so slow gives
/// the lowest speed near the target.
/// </summary>
public enum Deceleration
{
	fast = 1,
	normal = 2,
	slow = 3,
}
