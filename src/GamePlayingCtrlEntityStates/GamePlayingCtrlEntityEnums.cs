/// <summary>
/// Steps of the walk-in and the prep screen before a round (GamePlayingCtrlEntityStates.GameStartState).
/// </summary>
public enum WaitingTouchingStates
{
	InitWaiting,		// loading; nothing asked yet
	StartWalk,			// both fighters are to walk in
	WalkToDes,			// both walking
	OneArriveDes,		// one has arrived
	StartWaiting,		// both are to stand in place without walking (a retried round)
	WaitingClickBattle,	// prep screen shown
	ClickedBattle,		// Battle clicked; the AI taunts
	Fighting,
}

/// <summary>
/// Steps after a death (GamePlayingCtrlEntityStates.GlobalGamePlayingCtrlEntityState).
/// </summary>
public enum GameFinishedStates
{
	Null,
	AIDie_PlayingHurtAni,
	AIDie_PlayingDieAni,
	AIDie_PlayingWinAni,
	AIDie_ShowWinUI,
	PlayerDie_PlayingReadyDieAni,
	PlayerDie_PlayingDieAni,
	PlayerDie_WaitingRevival,
	PlayerDie_PlayingRevival,
	PlayerDie_GiveUp,
}

/// <summary>
/// Steps of a retried round after the lose screen's Retry.
/// </summary>
public enum GameRetryStates
{
	Null,
	WaitingRetryAni,
}
