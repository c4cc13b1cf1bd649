/*
 * Enum of a normal attack's states, with implicit values 0 through 8 in declaration order, so
 * reordering members changes their numbers.
 */
using UnityEngine;
namespace CommonGameFightingNormalAttack
{
    public enum GameFightingAttackStates
    {
        PlayingAttackAni,
        /// <summary>
        /// The four defend-success members split one sequence into before, during and after a
        /// slowed phase.
        /// </summary>
        PlayingDefendSuccess_BeforeSlow,
        PlayingDefendSuccess_AIisSlow,
        PlayingDefendSuccess_AllIsSlowing,
        PlayingDefendSuccess_AfterSlow,
        PlayingAniBeforeHurt,
        PlayingAniAfterHurt,
        PlayingBeDefendAni,
        FinishedAttackStates,
	}
}
