/*
 * Enum of win-phase states, where WaitingAttackFinish is 0, the default value.
 */
using UnityEngine;
namespace CommonGameFightingWin
{
	public enum GameFightingWinStates 
	{
		WaitingAttackFinish,
		Waiting,
		PlayingWinAnimation,
	}
}
