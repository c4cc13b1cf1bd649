/*
 * Drives an AI fighter through a multi-hit special attack, one step per Execute call. The current
 * step is held in player.m_dMyPlayerBaseData.currentSpecialAttackStates, so this one shared state
 * object can serve any fighter. Execute takes the head of the queued attack animations and, for
 * each hit, computes normalized start, hurt, audio and end points from frame data, then waits on
 * the animation controller to reach them. OnMessage feeds the defender's results back in: a sword
 * parry diverts the hit into a slow-motion sequence and a recoil animation, while shield and avoid
 * results only record the outcome and count defences. Exit drops the head entry of the three
 * parallel attack lists.
 */
using CommonData;
using UnityEngine;

namespace CommonGameFightingSpecialAttack
{
    internal class  GameFightingSpecialAttack: State<MyPlayerBase>
    {
        /// <summary>
        /// Lazily created instance returned by GetInstance. The class has no other fields, so all
        /// per-fighter progress lives in the player data passed to each call.
        /// </summary>
        private static GameFightingSpecialAttack instance;
        private GameFightingSpecialAttack(){}
        public static GameFightingSpecialAttack GetInstance()
        {
            if (instance == null)
            {
                instance = new GameFightingSpecialAttack();
            }
            return instance;
        }
        /// <summary>
        /// Resets the sub-state to Init so the next Execute starts a new attack. It also sets
        /// ReceiveMessage, the gate that the Attacking_ReadyToAttack handler checks before
        /// accepting parry input.
        /// </summary>
        public override void Enter(MyPlayerBase player)
        {
            player.m_dMyPlayerBaseData.currentSpecialAttackStates = GameFightingSpecialAttackStates.Init;
            player.m_dMyPlayerBaseData.ReceiveMessage = true;
        }
        public override void Execute(MyPlayerBase player)
        {

            switch (player.m_dMyPlayerBaseData.currentSpecialAttackStates)
            {
                case GameFightingSpecialAttackStates.Init:
                    {
                        // Takes the head of the queued attack animations; Exit removes that same
                        // head, so each entry drives one run of this state. The list must be
                        // non-empty here, since indexing [0] on an empty list throws
                        // ArgumentOutOfRangeException.
                        player.m_dMyPlayerBaseData.currentAniType = player.m_dMyPlayerBaseData.listAttackAnimation[0];
                        // Looks up the frame data by the animation type's name. The explicit cast
                        // requires that entry to be an AnimationParaSpecialAttack, otherwise it
                        // throws InvalidCastException.
                        player.m_dMyPlayerBaseData.specialAttack = (AnimationParaSpecialAttack)AnimationManager.animationList[player.m_dMyPlayerBaseData.currentAniType.ToString()];
                        // Starts at -1 because SetCurrentSpecialAttackPara increments before use,
                        // which makes the first hit index 0.
                        player.m_dMyPlayerBaseData.specialAttackIndexActive = -1;

                        player.PlayAnimationSpecialAttack();
                        player.m_dMyPlayerBaseData.currentSpecialAttackStates = GameFightingSpecialAttackStates.SetCurrentSpecialAttackPara;
                    }
                    break;
                case GameFightingSpecialAttackStates.SetCurrentSpecialAttackPara:
                    {
                        // Advances to the next hit. Once the index reaches attackSum, every hit
                        // has played and the state moves to FinishedAttackStates without reading
                        // attackList. For attackSum 3, indices 0, 1 and 2 are set up and the
                        // fourth arrival finishes.
                        player.m_dMyPlayerBaseData.specialAttackIndexActive++;
                        if (player.m_dMyPlayerBaseData.specialAttackIndexActive >= player.m_dMyPlayerBaseData.specialAttack.attackSum)
                        {
                            player.m_dMyPlayerBaseData.currentSpecialAttackStates = GameFightingSpecialAttackStates.FinishedAttackStates;
                            return;
                        }
                        // Hit points are stored as fractions of the clip's frame span. Example:
                        // clip frames 0 to 100 and a hit with start frame 21, hurt frame 40 and
                        // end frame 62 give start (21 - 1) / 100 = 0.20, hurt 0.40 and end (62 -
                        // 2) / 100 = 0.60. The later steps pass these fractions to
                        // IsAnimationFinish.
                        float totalTime = player.m_dMyPlayerBaseData.specialAttack.animationEndFrame - player.m_dMyPlayerBaseData.specialAttack.animationStartFrame;
                        AnimationParaSpecialSeparate attack = player.m_dMyPlayerBaseData.specialAttack.attackList[player.m_dMyPlayerBaseData.specialAttackIndexActive];
                        player.m_dMyPlayerBaseData.specialAttackStartTime = (attack.animationStartFrame - 1) / totalTime;
                        player.m_dMyPlayerBaseData.specialAttackHurtTime = attack.BeHurtFrame /totalTime;
                        player.m_dMyPlayerBaseData.specialAttackEndTime = (attack.animationEndFrame -2) / totalTime;

                        player.m_dMyPlayerBaseData.currentSpecialAttackStates = GameFightingSpecialAttackStates.Play_BeforeStartFrame;
                        // The sword direction and attack type of the current hit are copied onto
                        // the player data for the rest of this hit's steps.
                        player.m_dMyPlayerBaseData.currentSwordDir = player.m_dMyPlayerBaseData.specialAttack.attackList[player.m_dMyPlayerBaseData.specialAttackIndexActive].attackDir;
                        player.m_dMyPlayerBaseData.currentAttackType = player.m_dMyPlayerBaseData.specialAttack.attackList[player.m_dMyPlayerBaseData.specialAttackIndexActive].attackType;

                        // The audio cue uses the same fraction scheme. audioHasPlay is cleared so
                        // that Play_BeforeHurtFrame plays this hit's sound once.
                        player.m_dMyPlayerBaseData.audioPlayTime = attack.playAudioFrame / totalTime;
                        player.m_dMyPlayerBaseData.audioAttackType = attack.attackType;
                        player.m_dMyPlayerBaseData.audioHasPlay = false;

                        // Turns the sword trail on for this hit's effect frame window. It is
                        // turned off again at the hurt point after a sword or shield defence, when
                        // a shield-success message arrives, and in Exit.
                        player.m_Player.playerEffectCtrl.OnSwordEffects(player.m_Player.animationCtrl.GetAnimationClip(player.m_dMyPlayerBaseData.currentAniType), attack.aiEffectStartFrame,
                            attack.aiEffectEndFrame, true);

                        // Clears the previous hit's outcome, so each hit starts as NoDefend until
                        // a message from the defender changes it.
                        player.m_dMyPlayerBaseData.DefendSuccess = false;
                        player.m_dMyPlayerBaseData.currentGameFightingAttackResult = GameFightingAttackResult.NoDefend;

                        // Counts each hit that gets set up. The defence handlers in OnMessage
                        // count successful defences separately in AttackDefendNumber.
                        GamePlayingCtrl.GetInstance().m_dGameLogicCtrlData.AttackSumNumber++;

                    }
                    break;
                case GameFightingSpecialAttackStates.Play_BeforeStartFrame:
                    {
                        // Waits for the hit's start point, then clears shouldFinishedEarlier so
                        // that only the parry slow-motion sequence can force the hurt step early.
                        if (player.m_Player.animationCtrl.IsAnimationFinish(player.m_dMyPlayerBaseData.specialAttackStartTime))
                        {
                            player.m_dMyPlayerBaseData.shouldFinishedEarlier = false;
                            player.m_dMyPlayerBaseData.currentSpecialAttackStates = GameFightingSpecialAttackStates.Play_BeforeHurtFrame;
                        }
                    }
                    break;
                case GameFightingSpecialAttackStates.Play_BeforeHurtFrame:
                    {
                        // Plays the hit's sound once, when its audio point is reached. Only the
                        // foot and shield attack types have an impact sound here; other types play
                        // none.
                        if (!player.m_dMyPlayerBaseData.audioHasPlay && player.m_Player.animationCtrl.IsAnimationFinish(player.m_dMyPlayerBaseData.audioPlayTime))
                        {
                            player.m_dMyPlayerBaseData.audioHasPlay = true;
                            switch (player.m_dMyPlayerBaseData.audioAttackType)
                            {
                                case AttackType.foot:
                                    AudioController.GetInstance().PlaySound(AudioName.SFX_kick);
                                    break;
                                case AttackType.shield:
                                    AudioController.GetInstance().PlaySound(AudioName.SFX_shield_attack);
                                    break;
                            }

                            // On the first hit only (index 0), the attacker also shouts after a
                            // 0.3 second delay. It picks the first shout when the random draw from
                            // 0 to 1 is below 0.4, and the second otherwise.
                            if (player.m_dMyPlayerBaseData.specialAttackIndexActive < 1)
                            {
                                if (MyRange.GetRandomFloat(0, 1) < 0.4f)
                                {
                                    AudioController.GetInstance().PlaySoundDelay(AudioName.SFX_enemyShout1_attack,0.3f);
                                }
                                else
                                {
                                    AudioController.GetInstance().PlaySoundDelay(AudioName.SFX_enemyShout2_attack,0.3f);
                                }
                            }
                        }
                        // The hurt step runs at the hurt point, or at once when the parry sequence
                        // has set shouldFinishedEarlier on its way back here.
                        if (player.m_dMyPlayerBaseData.shouldFinishedEarlier||player.m_Player.animationCtrl.IsAnimationFinish(player.m_dMyPlayerBaseData.specialAttackHurtTime))
                        {
                            // After a sword or shield defence, the trail is cut at the hurt point.
                            // The avoid and defeat outcomes leave it on.
                            if (player.m_dMyPlayerBaseData.currentGameFightingAttackResult == GameFightingAttackResult.ShieldDefendSuccess ||
                                player.m_dMyPlayerBaseData.currentGameFightingAttackResult == GameFightingAttackResult.ShieldDefendSuccess_WithSubBlood ||
                                player.m_dMyPlayerBaseData.currentGameFightingAttackResult == GameFightingAttackResult.SwordDefendSuccess)
                            {
                                player.m_Player.playerEffectCtrl.OffSwordEffects();
                            }
                            // Set before the parry check so the else path continues to
                            // Play_AfterHurtFrame, while a parry overwrites it with
                            // PlayingBeDefendAni.
                            player.m_dMyPlayerBaseData.currentSpecialAttackStates = GameFightingSpecialAttackStates.Play_AfterHurtFrame;
                           
                            
                            // A parry replaces the attack animation with a small reaction in the
                            // parried direction, a spark effect, a parry sound and a camera shake.
                            // No hurt message is sent.
                            if (player.m_dMyPlayerBaseData.DefendSuccess)
                            {
                                FingerGestures.SwipeDirection swordDir = player.GetAnimationSwordDir();
                                AudioController.GetInstance().PlaySound(AudioName.SFX_parry, 0.4f);
                                PlayerShaderEffectsCtrl.GetInstance().TurnOnDefiniteTime(Effects.SwordHitEffect, 0.25f, player.GetSwordEffectPos(swordDir));
                                player.PlayAnimationSmallReact(1.2f, swordDir);
                                GamePlayingCtrl.GetInstance().mainCameraCtrl.SetCurrentCameraState(CameraState.Shake, CameraShakeType.SwordDefendSuccess);
                                player.m_dMyPlayerBaseData.currentSpecialAttackStates = GameFightingSpecialAttackStates.PlayingBeDefendAni;
                            }
                            else
                            {
                                UnityEngine.Debug.Log("MyControlPlayer State: " + GamePlayingCtrl.GetInstance().MyControlPlayer.GetFSM().GetCurrentState().ToString());
                                // Without a parry, the current hit's frame data is sent to the
                                // controlled player as Attacking_HurtTime.
                                MessageDispatcher.GetInstance().DispatchMsg(player.ID(), GamePlayingCtrl.GetInstance().MyControlPlayer.ID(),
                                    FSMMessageType.Attacking_HurtTime, player.m_dMyPlayerBaseData.specialAttack.attackList[player.m_dMyPlayerBaseData.specialAttackIndexActive]);
                            }
                            // Calls HurtTimeJudgePlayerState at the hurt point only when this is
                            // the only queued attack animation and the hit just resolved is the
                            // last one.
                            if(player.m_dMyPlayerBaseData.listAttackAnimation.Count==1 && player.m_dMyPlayerBaseData.specialAttackIndexActive>= player.m_dMyPlayerBaseData.specialAttack.attackSum-1)
                            {
                                player.HurtTimeJudgePlayerState(player);
                            }
                        }
                    }
                    break;
                case GameFightingSpecialAttackStates.Play_AfterHurtFrame:
                    {
                        // After the hit's end point, loops back to set up the next hit on the same
                        // running animation.
                        if (player.m_Player.animationCtrl.IsAnimationFinish(player.m_dMyPlayerBaseData.specialAttackEndTime))
                        {
                            player.m_dMyPlayerBaseData.currentSpecialAttackStates = GameFightingSpecialAttackStates.SetCurrentSpecialAttackPara;
                        }
                    }
                    break;
                case GameFightingSpecialAttackStates.PlayingDefendSuccess_BeforeSlow:
                    {
                        // First phase of the parry slow motion. It starts a 0.1 timer on
                        // m_dRealTimeRegulator3, saves the current animation speed and drops the
                        // speed to 0.3.
                        player.m_dMyPlayerBaseData.m_dRealTimeRegulator3.ResetPeriodTime(0.1f);
                        player.m_dMyPlayerBaseData.currentSpecialAttackStates = GameFightingSpecialAttackStates.PlayingDefendSuccess_AIisSlow;

                        player.m_dMyPlayerBaseData.currentSpecialAttackSpeed = player.m_Player.animationCtrl.GetCurrentAnimationSpeed();
                        player.m_Player.animationCtrl.SetCurrentAnimationSpeed(0.3f);
                    }
                    break;
                case GameFightingSpecialAttackStates.PlayingDefendSuccess_AIisSlow:
                    {
                        // Second phase. When that timer ends, the animation speed is set back
                        // (ending at 1), the whole game's time scale drops to 0.1 and a 0.2 timer
                        // starts.
                        if (player.m_dMyPlayerBaseData.m_dRealTimeRegulator3.IsTimeEnd())
                        {
                            player.m_Player.animationCtrl.SetCurrentAnimationSpeed(player.m_dMyPlayerBaseData.currentSpecialAttackSpeed);
                            player.m_dMyPlayerBaseData.m_dRealTimeRegulator3.ResetPeriodTime(0.2f);
                            player.m_dMyPlayerBaseData.currentSpecialAttackStates = GameFightingSpecialAttackStates.PlayingDefendSuccess_AllIsSlowing;
                            GamePlayingCtrl.SetTimeScale(0.1f);
                            player.m_Player.animationCtrl.SetCurrentAnimationSpeed(1f);
                        }
                    }
                    break;
                case GameFightingSpecialAttackStates.PlayingDefendSuccess_AllIsSlowing:
                    {
                        // Third phase. Once the 0.2 timer ends, it disables the regulator and
                        // restores time scale 1. Exit also restores time scale 1, so leaving
                        // mid-sequence does not keep the game slowed.
                        if (player.m_dMyPlayerBaseData.m_dRealTimeRegulator3.IsTimeEnd())
                        {
                            player.m_dMyPlayerBaseData.m_dRealTimeRegulator3.DisableRegulator();
                            player.m_dMyPlayerBaseData.currentSpecialAttackStates = GameFightingSpecialAttackStates.PlayingDefendSuccess_AfterSlow;
                            GamePlayingCtrl.SetTimeScale(1f);
                        }
                    }
                    break;
                case GameFightingSpecialAttackStates.PlayingDefendSuccess_AfterSlow:
                    {
                        // Returns to Play_BeforeHurtFrame with shouldFinishedEarlier set. The hurt
                        // step then runs on the next Execute with DefendSuccess true and takes the
                        // parry branch.
                        player.m_dMyPlayerBaseData.shouldFinishedEarlier = true;
                        player.m_dMyPlayerBaseData.currentSpecialAttackStates = GameFightingSpecialAttackStates.Play_BeforeHurtFrame;
                    }
                    break;          
                case GameFightingSpecialAttackStates.PlayingBeDefendAni:
                    {

                        // Waits until the reaction animation reaches 0.8. Then it either finishes
                        // (the last hit was parried) or restarts the special attack animation and
                        // seeks to just before the next hit. Example: a frame span of 100 and a
                        // next-hit start frame of 43 give (43 - 3) / 100 = 0.40.
                        if (player.m_Player.animationCtrl.IsAnimationFinish(0.8f))
                        {


                            if (player.m_dMyPlayerBaseData.specialAttackIndexActive >= player.m_dMyPlayerBaseData.specialAttack.attackSum - 1)
                            {
                                player.m_dMyPlayerBaseData.currentSpecialAttackStates = GameFightingSpecialAttackStates.FinishedAttackStates;
                                return;
                            }
                            float totalTime = player.m_dMyPlayerBaseData.specialAttack.animationEndFrame - player.m_dMyPlayerBaseData.specialAttack.animationStartFrame;
                            float nextAttackTime = (player.m_dMyPlayerBaseData.specialAttack.attackList[player.m_dMyPlayerBaseData.specialAttackIndexActive + 1].animationStartFrame - 3) / totalTime;

                            player.PlayAnimationSpecialAttack();
                            player.m_Player.animationCtrl.SetCurrentAnimationNormalizedTime(nextAttackTime);
                            // The index still points at the parried hit here;
                            // SetCurrentSpecialAttackPara increments it to the hit just sought to.
                            player.m_dMyPlayerBaseData.currentSpecialAttackStates = GameFightingSpecialAttackStates.SetCurrentSpecialAttackPara;

                        }
                    }
                    break;
                case GameFightingSpecialAttackStates.FinishedAttackStates:
                    // Every Execute in this sub-state calls FinishAttackJudgePlayerState; nothing
                    // here changes the sub-state again.
                    player.FinishAttackJudgePlayerState(player);
                    break;
            }
        }

        /// <summary>
        /// Undoes the attack's side effects whatever sub-state it was in: the sword trail goes off,
        /// the time scale returns to 1, and the head entry is removed from each of the three
        /// parallel attack lists. Each list needs at least one entry, since RemoveAt(0) on an empty
        /// list throws ArgumentOutOfRangeException.
        /// </summary>
        public override void Exit(MyPlayerBase player)
        {
            player.m_Player.playerEffectCtrl.OffSwordEffects();
            GamePlayingCtrl.SetTimeScale(1f);
            player.m_dMyPlayerBaseData.listAttackAnimation.RemoveAt(0);
            player.m_dMyPlayerBaseData.listAttackAniWaitTime.RemoveAt(0);
            player.m_dMyPlayerBaseData.listAttackAnimationKind.RemoveAt(0);
        }
        public override bool OnMessage(MyPlayerBase player, Telegram telegram)
        {
            switch (telegram.msg)
            {
                case FSMMessageType.Attacking_HurtTime:
                    {
                        // Applies damage only when this hit was not parried. The amount comes from
                        // MyPlayer's ScrapHurt value. SubBloodIsDie's result picks the hint shown
                        // and, on Die, also plays the death animation and sends GameFightingDie to
                        // the game controller entity.
                        if (player.m_dMyPlayerBaseData.DefendSuccess == false)
                        {
                            SubBloodState SubBloodResult = player.SubBloodIsDie(GamePlayingCtrl.GetInstance().MyPlayer.m_player.GetMyHurtBlood(MyHurtType.ScrapHurt), false);
                            switch (SubBloodResult)
                            {
                                case SubBloodState.Die:
                                    player.m_Player.animationCtrl.PlayAnimationEnforce(1f, player.GetBeHurtAnimaition(true, FingerGestures.SwipeDirection.Up));
                                    UI_Manage.GetInstance().uiFightingCreator.ShowHints(HintsType.GuaCa);
                                    MessageDispatcher.GetInstance().DispatchMsg(player.ID(), GamePlayingCtrl.GetInstance().m_dGPCEntity.ID(), FSMMessageType.GameFightingDie);
                                    break;
                                // Too far: the scratch sound is stopped and the WeiJiZhong hint is
                                // shown instead of GuaCa.
                                case SubBloodState.NoHurt_TooFar:
                                    AudioController.GetInstance().StopSound(AudioName.SFX_scratch);
                                    UI_Manage.GetInstance().uiFightingCreator.ShowHints(HintsType.WeiJiZhong);
                                    break;
                                default:
                                    UI_Manage.GetInstance().uiFightingCreator.ShowHints(HintsType.GuaCa);
                                    break;
                            }
                        }
                    }
                    // Returns true whether or not damage was applied.
                    return true;
                case FSMMessageType.Attacking_ReadyToAttack:
                    {
                        // Ignored until Enter has set ReceiveMessage; the message is then reported
                        // unhandled by returning false.
                        if (player.m_dMyPlayerBaseData.ReceiveMessage == false)
                        {
                            return false;
                        }
                       // extraInfo is unboxed with (int), so it must hold a boxed int; any other
                       // boxed type throws InvalidCastException. The int is then cast to the swipe
                       // direction tested against the current hit.
                       player.m_dMyPlayerBaseData.DefendSuccess=player.CanSwordDefendSpecialAttackSuccess((FingerGestures.SwipeDirection)(int)telegram.extraInfo);
                        if (player.m_dMyPlayerBaseData.DefendSuccess)
                        {
                            player.m_dMyPlayerBaseData.currentGameFightingAttackResult = GameFightingAttackResult.SwordDefendSuccess;
                            // A parry jumps straight into the slow-motion sequence from whichever
                            // play sub-state was current. It also tells the controlled player,
                            // adds ParamLoader.MustKillSwordDefendSuccessReback to the MustKill
                            // capacity and counts a defence.
                            player.m_dMyPlayerBaseData.currentSpecialAttackStates = GameFightingSpecialAttackStates.PlayingDefendSuccess_BeforeSlow;
                            MessageDispatcher.GetInstance().DispatchMsg(player.ID(), GamePlayingCtrl.GetInstance().MyControlPlayer.ID(), FSMMessageType.Attacking_IsDefendSuccess);
                            UI_Manage.GetInstance().uiFightingCreator.GetMustKillCtrl().AddMustKillCapacity(ParamLoader.MustKillSwordDefendSuccessReback);
                            GamePlayingCtrl.GetInstance().m_dGameLogicCtrlData.AttackDefendNumber++;
                        }
                        else
                        {
                            // A failed sword defence is recorded, but the hit plays on and reaches
                            // the hurt message as usual.
                            player.m_dMyPlayerBaseData.currentGameFightingAttackResult = GameFightingAttackResult.SwordDefendDefeat;
                        }
                        return true;
                    }
                case FSMMessageType.Attacking_ShieldDefendSuccess:
                    {
                        // Shield and avoid outcomes only record the result. The successes also add
                        // to AttackDefendNumber, and the shield successes turn the sword trail off
                        // at once.
                        player.m_Player.playerEffectCtrl.OffSwordEffects();
                        player.m_dMyPlayerBaseData.currentGameFightingAttackResult = GameFightingAttackResult.ShieldDefendSuccess;
                        GamePlayingCtrl.GetInstance().m_dGameLogicCtrlData.AttackDefendNumber = GamePlayingCtrl.GetInstance().m_dGameLogicCtrlData.AttackDefendNumber + 1;
                        return true;
                    }
                case FSMMessageType.Attacking_ShieldDefendSuccess_WithSubBlood:
                    {
                        player.m_Player.playerEffectCtrl.OffSwordEffects();
                        player.m_dMyPlayerBaseData.currentGameFightingAttackResult = GameFightingAttackResult.ShieldDefendSuccess_WithSubBlood;
                        GamePlayingCtrl.GetInstance().m_dGameLogicCtrlData.AttackDefendNumber = GamePlayingCtrl.GetInstance().m_dGameLogicCtrlData.AttackDefendNumber + 1;
                        return true;
                    }
                case FSMMessageType.Attacking_ShieldDefendDefeat:
                    {
                        player.m_dMyPlayerBaseData.currentGameFightingAttackResult = GameFightingAttackResult.ShieldDefendDefeat;
                        return true;
                    }
                case FSMMessageType.Attacking_AvoidDefendSuccess:
                    {
                        player.m_dMyPlayerBaseData.currentGameFightingAttackResult = GameFightingAttackResult.AvoidDefendSuccess;
                        GamePlayingCtrl.GetInstance().m_dGameLogicCtrlData.AttackDefendNumber = GamePlayingCtrl.GetInstance().m_dGameLogicCtrlData.AttackDefendNumber + 1;
                        return true;
                    }
                case FSMMessageType.Attacking_AvoidDefendDefeat:
                    {
                        player.m_dMyPlayerBaseData.currentGameFightingAttackResult = GameFightingAttackResult.AvoidDefendDefeat;
                        return true;
                    }
            }
            // Any other message is reported as unhandled.
            return false;
        }
    }
}
