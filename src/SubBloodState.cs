/// <summary>
/// Result of MyPlayerBase.SubBloodIsDie(int, bool): Normal is 0, the value of an unset field.
/// </summary>
public enum SubBloodState
{
	Normal,
	NoHurt_TooFar,
	Transition,
	Die,
}
