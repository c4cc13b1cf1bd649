/// <summary>
/// Steps of the mid-fight cutscene, shared by the AI's and the player's transition states.
/// </summary>
public enum GameFightingTransitionStates
{
	WaitAniFinish,
	InitState,
	ResetPos,
	PlayTransitionState,
	PlayerWaitingToMove,
	PlayerMoveToFightingPos,
	WaitingFinish,
	TouchedGiveUpTransition,
}
