/*
 * Groups the state enums of a player-controlled fighter, one per phase: waiting, attack, outburst,
 * parry, finishing blow, injury, finish and avoid. Each member's value is its position from zero,
 * and each enum's first member is the default.
 */
using UnityEngine;
namespace MyControlPlayerStates
{
    /// <summary>
    /// Same member names as CommonWaitingTouchFightingState.WaitingTouchStates, but a distinct
    /// type, so converting between them needs an explicit cast.
    /// </summary>
    public enum WaitingTouchStates
    {
        InitWaiting,
        WalkToDes,
        ArriveDes,
        WaitingOppWalk,
        WaitingClickBattle,
    }
    public enum AttackStates
    {
        WaitingAttack,
        PlayingAttackAniBeforeHurt,
        PlayingAttackAniAfterHurt,
        PlayingBeforeSlowing,
        PlayingIsSlowing,
        WaitingAttackFinishToIdle,
    }
    /// <summary>
    /// The avoid members come before the attack members here, so WaitingAvoidInit is 0 and
    /// FinishOutburst is 9.
    /// </summary>
    public enum OutburstStates
    {
        WaitingAvoidInit,
        WaitingAvoidDowning,
        WaitingAvoidHolding,
        WaitingAvoidUping,
        ResetCurrentOutburstAttack,
        WaitingFingerTouch,
        PlayingAttakAni_BeforeHurt,
        PlayingAttakAni_AfterHurt_IsSlowing,
        PlayingAttakAni_AfterHurt_AfterSlowing,
        FinishOutburst,
    }
    /// <summary>
    /// Downing is 0 here, while in AvoidStates it is 1, because Init comes first there.
    /// </summary>
    public enum SheildParryStates
    {
        Downing,
        Holding,
        Uping,
        DefendRightTime,
    }
    public enum MustKillStates
    {
        InitState,
        BeforeEffect,
        AfterEffect,
    }
    public enum BeinjuredStates
    {
        AvoidBeinjuredInit,
        WaitingPlayingAvoidHolding,
        PlayingBeinjuredAni,
    }
    public enum FinishStates
    {
        WaitingMessage,
        PlayingReadyToDie,
        PlayingDie,
        PlayingRevival,
    }
    /// <summary>
    /// Init takes value 0, which shifts Downing, Holding and Uping to 1 to 3.
    /// </summary>
    public enum AvoidStates
    {
        Init,
        Downing, 
        Holding,
        Uping,
    }
}
