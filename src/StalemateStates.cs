/// <summary>
/// Steps of the blade lock, shared by the AI's and the player's stalemate states.
/// </summary>
public enum StalemateStates
{
	InitState,
	WaitingPlayInitAni,
	BossWinning,
	PlayerWinning,
	SetHurtPara,
	BossWinBeforeHurt,
	BossWinAfterHurt,
	PlayerWin,
	BossWin,
	BossMustWin,
}
