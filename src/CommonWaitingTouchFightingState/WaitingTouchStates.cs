/*
 * Enum of waiting-for-touch states, where InitWaiting is 0, the default value.
 */
using UnityEngine;
namespace CommonWaitingTouchFightingState
{
	public enum WaitingTouchStates  {
		InitWaiting,
		WalkToDes,
		ArriveDes,
		WaitingOppWalk,
		WaitingClickBattle,
	}
}
