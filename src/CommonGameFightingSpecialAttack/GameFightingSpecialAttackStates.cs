/*
 * Enum of a special attack's states, with implicit values counted from Init as 0.
 */
using UnityEngine;
namespace CommonGameFightingSpecialAttack
{
	public enum GameFightingSpecialAttackStates
	{
        Init,
		SetCurrentSpecialAttackPara,
		Play_BeforeStartFrame,
		Play_BeforeHurtFrame,
		Play_AfterHurtFrame,
		PlayingBeDefendAni,
		FinishedAttackStates,
        /// <summary>
        /// These defend-success members follow FinishedAttackStates, so they hold values 7 to 10.
        /// </summary>
        PlayingDefendSuccess_BeforeSlow,
        PlayingDefendSuccess_AIisSlow,
        PlayingDefendSuccess_AllIsSlowing,
        PlayingDefendSuccess_AfterSlow,
	}
}
