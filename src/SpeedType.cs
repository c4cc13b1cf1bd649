/// <summary>
/// Speed class that MySteeringBehaviors records for a run mode.
/// </summary>
public enum SpeedType
{
	Null,
	Walk,
}
