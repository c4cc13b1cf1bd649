/// <summary>
/// Every telegram kind sent between the game-flow entity, the player's controller and the AI
/// knight. The spellings (Fingting, Attackint, Finsh) are the callers'.
/// </summary>
public enum FSMMessageType
{
	NULL,
	// game flow
	GameStart,
	BeControlled,
	WaitingTouchFightingState,
	WaitingTouchFightingState_ArriveDes,
	WaitingTouchFightingState_ClickedBattle,
	WaitingTouchFightingState_PlayWaitingAni,
	WaitingTouchFightingState_PlayWalkAni,
	WaitingTouchFightingState_WaitingClickBattle,
	// fighting states
	GameFightingIdle,
	GameFightingAttack,
	GameFightingAvoid,
	GameFightingShield,
	GameFightingBeinjured,
	GameFightingMustKill,
	GameFightingOutburst,
	GameFightingOutburst_ReadyTo,
	GameFightingStalemate,
	GameFightingTransition,
	GameFightingDizzy,
	GameFightingDie,
	GameFightingRetry,
	GameFingtingWin,
	GameFingtingGiveUp,
	// one attack
	Attacking_ReadyToAttack,
	Attacking_HurtTime,
	Attacking_FinishAttack,
	Attacking_CanJudgeContinueAttack,
	Attacking_IsDefendSuccess,
	Attacking_ShieldDefendSuccess,
	Attacking_ShieldDefendSuccess_WithSubBlood,
	Attacking_ShieldDefendDefeat,
	Attacking_AvoidDefendSuccess,
	Attacking_AvoidDefendDefeat,
	Attacking_AvoidDefendSuccessBeAttacked,
	Attackint_OutburstBeginPrompt,
	Attackint_OutburstEndPrompt,
	Attackint_OutburstAttackFinsh,
	MustKill_BeHurtReact,
	// blade lock
	Stalemate_BossWin,
	Stalemate_BossWinning,
	Stalemate_PlayerWin,
	Stalemate_PlayerWinning,
	// mid-fight cutscene
	Transition_Init,
	Transition_ReadPlayAni,
	Transition_PlayerMove,
	Transition_WaitingFinish,
	Transition_Finished,
	Transition_GiveUp,
	// end of the fight
	Finish_PlayReadyDieAnimation,
	Finish_PlayDieAnimation,
	Finish_PlayWinAnimation,
	Finish_GameFightingRevival,
	Finish_GameFightingRestartGame,
	Finish_GameFightingGiveUpRevival,
}

/// <summary>
/// Targets of the group overload of MessageDispatcher.DispatchMsg, which sends nothing; no caller
/// names a member.
/// </summary>
public enum MessageSendTarget
{
}
