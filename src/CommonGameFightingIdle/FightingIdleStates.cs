/*
 * Enum of a fighter's idle-phase states, numbered from zero in declaration order.
 */
using UnityEngine;
namespace CommonGameFightingIdle
{
	public enum FightingIdleStates
	{
		WaitingReadyToPlayTaunt,
		WaitingIdleTime,
		PlayDefendAni,
		WaitingToPlayDefend,
	}
}
