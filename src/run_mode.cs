/// <summary>
/// Global enum of movement modes, where Arrive is 0, the default value.
/// </summary>
public enum run_mode
{
	Arrive,
	Idle,
	AppointVel,
}
