/// <summary>
/// Timed fight effects that PlayerShaderEffectsCtrl.TurnOnDefiniteTime shows.
/// </summary>
public enum Effects
{
	SwordHitEffect,
	MustKillEffect,
	RevivalEffect,
}

/// <summary>
/// Steps of the delayed sword-hit flash; Null (0) means none is pending.
/// </summary>
public enum MyHitEffecrStates
{
	Null,
	WaitingToShow,
	WaitingToClose,
}
