/*
 * Drives one normal attack by the AI player through an inner state machine kept in
 * currentGameFightingAttackStates, advanced once per Execute call. The attack animation starts,
 * and then the code waits for the hit moment. There it either plays a parry reaction or sends
 * Attacking_HurtTime to the controlled player, then waits out the animation before
 * FinishAttackJudgePlayerState decides what follows. OnMessage records how the controlled player
 * answered: a sword parry found on Attacking_ReadyToAttack diverts into a short slow-motion
 * sequence, while shield and avoid messages only set the result and counters. Tutorial stages hook
 * in before the attack, at 60% of its time, at the hit moment and after it, freezing time and
 * steering the tutorial UI.
 */
using UnityEngine;

namespace CommonGameFightingNormalAttack
{
    class GameFightingNormalAttack : State<MyPlayerBase>
    {
        /// <summary>
        /// One shared instance serves every player; all per-attack data lives on
        /// player.m_dMyPlayerBaseData.
        /// </summary>
        private static GameFightingNormalAttack instance;

        private GameFightingNormalAttack() { }
        public static GameFightingNormalAttack GetInstance()
        {
            if (instance == null)
            {
                instance = new GameFightingNormalAttack();
            }
            return instance;
        }
        public override void Enter(MyPlayerBase player)
        {
            // Every attack starts its inner state at PlayingAttackAni. ReceiveMessage is turned
            // back on here because the tutorial handler can switch it off during an attack.
            player.m_dMyPlayerBaseData.currentGameFightingAttackStates = GameFightingAttackStates.PlayingAttackAni;
            player.m_dMyPlayerBaseData.ReceiveMessage = true;
            if (TutorialStageControl.IsTutorial())
            {
                DealWithtutorialBeforeAttack(player);
            }
        }
        public override void Execute(MyPlayerBase player)
        {
            switch (player.m_dMyPlayerBaseData.currentGameFightingAttackStates)
            {
                // Runs on the first Execute after Enter and moves straight on to
                // PlayingAniBeforeHurt.
                case GameFightingAttackStates.PlayingAttackAni:
                    {
                        // Attack_Big_Center is only the starting value. PlayAnimaitionAttack takes
                        // aniType and currentSwordDir by ref and may overwrite both, and the time
                        // it returns becomes timer1's period, so the hit moment comes when timer1
                        // ends.
                        animation_type aniType = animation_type.Attack_Big_Center;
                        float aniTime = player.PlayAnimaitionAttack(ref player.m_dMyPlayerBaseData.currentSwordDir, ref aniType);
                        player.m_dMyPlayerBaseData.m_dTimeRegulator1.ResetPeriodTime(aniTime);
                        // Parameters are looked up by the animation's enum name and cast to
                        // AnimationParaNormalAttack, so the entry for any attack animation must be
                        // of that type.
                        AnimationParaNormalAttack para = (AnimationParaNormalAttack)AnimationManager.animationList[aniType.ToString()];
                        player.m_dMyPlayerBaseData.currentAttackType = para.attackType;
                        // audioPlayTime is the sound frame as a fraction of the clip's frame span,
                        // later passed to IsAnimationFinish. Example: playAudioFrame 12 with
                        // frames 0 to 30 gives 12 / 30 = 0.4. The float casts prevent integer
                        // division, which would give 0.
                        player.m_dMyPlayerBaseData.audioPlayTime = (float)para.playAudioFrame / (float)(para.animationEndFrame - para.animationStartFrame);
                        player.m_dMyPlayerBaseData.audioAttackType = para.attackType;
                        player.m_dMyPlayerBaseData.audioHasPlay = false;
                        player.m_Player.playerEffectCtrl.OnSwordEffects(player.m_Player.animationCtrl.GetAnimationClip(aniType), para.playerEffectStartFrame, para.playerEffectEndFrame, true);
                        // The parry flag and result are reset for each new attack, because
                        // OnMessage sets them while the attack runs and the hit-moment step reads
                        // them.
                        player.m_dMyPlayerBaseData.DefendSuccess = false;
                        player.m_dMyPlayerBaseData.currentGameFightingAttackResult = GameFightingAttackResult.NoDefend;
                        player.m_dMyPlayerBaseData.currentGameFightingAttackStates = GameFightingAttackStates.PlayingAniBeforeHurt;
                        // AttackSumNumber counts attacks started. OnMessage raises
                        // AttackDefendNumber for each successful sword, shield or avoid defence
                        // against them.
                        GamePlayingCtrl.GetInstance().m_dGameLogicCtrlData.AttackSumNumber++;
                        // The tutorial timer fires at 60% of the attack time, for example 0.9 s
                        // into a 1.5 s attack, and that is when PlayingAniBeforeHurt calls
                        // DealWithTutorial.
                        player.m_dMyPlayerBaseData.m_dRealTimeForTutorial.ResetPeriodTime(aniTime * 0.6f);
                    }
                    break;
                // First slow-motion step after a parry: only the AI's animation slows, to 0.3
                // speed, for a 0.1 s period on regulator3.
                case GameFightingAttackStates.PlayingDefendSuccess_BeforeSlow:
                    player.m_dMyPlayerBaseData.m_dRealTimeRegulator3.ResetPeriodTime(0.1f);
                    player.m_dMyPlayerBaseData.currentGameFightingAttackStates = GameFightingAttackStates.PlayingDefendSuccess_AIisSlow;
                    player.m_Player.animationCtrl.SetCurrentAnimationSpeed(0.3f);
                    break;
                // Second step: after that period the AI animation returns to speed 1, and the
                // whole game drops to time scale 0.1 for a 0.2 s period. Regulator3 is the only
                // timer these steps wait on, so its periods set the length of the slow motion.
                case GameFightingAttackStates.PlayingDefendSuccess_AIisSlow:
                    if (player.m_dMyPlayerBaseData.m_dRealTimeRegulator3.IsTimeEnd())
                    {
                        player.m_dMyPlayerBaseData.m_dRealTimeRegulator3.ResetPeriodTime(0.2f);
                        player.m_dMyPlayerBaseData.currentGameFightingAttackStates = GameFightingAttackStates.PlayingDefendSuccess_AllIsSlowing;
                        GamePlayingCtrl.SetTimeScale(0.1f);
                        player.m_Player.animationCtrl.SetCurrentAnimationSpeed(1f);
                    }
                    break;
                // Third step: time scale goes back to 1 and regulator3 is switched off.
                case GameFightingAttackStates.PlayingDefendSuccess_AllIsSlowing:
                    if (player.m_dMyPlayerBaseData.m_dRealTimeRegulator3.IsTimeEnd())
                    {
                        player.m_dMyPlayerBaseData.m_dRealTimeRegulator3.DisableRegulator();
                        player.m_dMyPlayerBaseData.currentGameFightingAttackStates = GameFightingAttackStates.PlayingDefendSuccess_AfterSlow;
                        GamePlayingCtrl.SetTimeScale(1f);
                    }
                    break;
                // Last step: timer1 gets a period of -1 and control returns to
                // PlayingAniBeforeHurt, whose timer1 check then decides when the hit-moment block
                // runs.
                case GameFightingAttackStates.PlayingDefendSuccess_AfterSlow:
                    player.m_dMyPlayerBaseData.m_dTimeRegulator1.ResetPeriodTime(-1);
                    player.m_dMyPlayerBaseData.currentGameFightingAttackStates = GameFightingAttackStates.PlayingAniBeforeHurt;
                    break;
                case GameFightingAttackStates.PlayingAniBeforeHurt:
                    // The 60% tutorial trigger is disabled as soon as it fires, so
                    // DealWithTutorial runs once per attack.
                    if (TutorialStageControl.IsTutorial())
                    {
                        if (player.m_dMyPlayerBaseData.m_dRealTimeForTutorial.IsTimeEnd())
                        {
                            player.m_dMyPlayerBaseData.m_dRealTimeForTutorial.DisableRegulator();
                            DealWithTutorial(player);
                        }
                    }
                    // audioHasPlay is set before the tutorial check, so the sound moment is used
                    // up once whether or not PlayAudio is called. Attack sounds stay silent while
                    // an unfinished tutorial runs.
                    if (!player.m_dMyPlayerBaseData.audioHasPlay)
                    {
                        if (player.m_Player.animationCtrl.IsAnimationFinish(player.m_dMyPlayerBaseData.audioPlayTime))
                        {
                            player.m_dMyPlayerBaseData.audioHasPlay = true;
                            if (TutorialStageControl.IsTutorial() && !TutorialStageControl.TutorialFinished())
                            {

                            }
                            else
                            {
                                PlayAudio(player);
                            }
                        }
                    }
                    // Timer1 ending marks the hit moment. It is handled once: timer1 is disabled,
                    // and the inner state moves on at the end of this block.
                    if (player.m_dMyPlayerBaseData.m_dTimeRegulator1.IsTimeEnd())
                    {
                        player.m_dMyPlayerBaseData.m_dTimeRegulator1.DisableRegulator();
                        // Any shield or sword defence result turns off the sword effect here. The
                        // shield success messages in OnMessage also switch it off when they
                        // arrive.
                        if (player.m_dMyPlayerBaseData.currentGameFightingAttackResult == GameFightingAttackResult.ShieldDefendSuccess
                            || player.m_dMyPlayerBaseData.currentGameFightingAttackResult == GameFightingAttackResult.ShieldDefendSuccess_WithSubBlood
                            || player.m_dMyPlayerBaseData.currentGameFightingAttackResult == GameFightingAttackResult.SwordDefendSuccess)
                        {
                            player.m_Player.playerEffectCtrl.OffSwordEffects();
                        }
                        // DefendSuccess is true only after a sword parry found on
                        // Attacking_ReadyToAttack. The parry reaction plays a sound, a hit effect,
                        // a small react animation and a camera shake instead of sending damage.
                        if (player.m_dMyPlayerBaseData.DefendSuccess)
                        {
                            AudioController.GetInstance().PlaySound(AudioName.SFX_parry, 0.4f);

                            FingerGestures.SwipeDirection direction = player.GetAnimationSwordDir();
                            PlayerShaderEffectsCtrl.GetInstance().TurnOnDefiniteTime(Effects.SwordHitEffect, 0.25f, player.GetSwordEffectPos(direction));
                            player.PlayAnimationSmallReact(1f, direction);
                            GamePlayingCtrl.GetInstance().mainCameraCtrl.SetCurrentCameraState(CameraState.Shake, CameraShakeType.SwordDefendSuccess);
                            player.m_dMyPlayerBaseData.currentGameFightingAttackStates = GameFightingAttackStates.PlayingBeDefendAni;
                        }
                        else
                        {
                            // Without a sword parry, Attacking_HurtTime goes to the controlled
                            // player, carrying the current animation parameters with it.
                            AnimationParaBase modifiedAnimationPara = player.m_Player.animationCtrl.GetCurrentAnimationPara();
                            MessageDispatcher.GetInstance().DispatchMsg(
                                    player.ID(),
                                    GamePlayingCtrl.GetInstance().MyControlPlayer.ID(),
                                    FSMMessageType.Attacking_HurtTime, modifiedAnimationPara);
                        }
                        // Exit removes index 0 from the attack lists, so the front entry is the
                        // attack now playing. A count of 1 means no further attack is queued, and
                        // only then is the player's next state judged here. In the tutorial,
                        // DealWithTutorialCurrentState returning true skips that judgement.
                        if (player.m_dMyPlayerBaseData.listAttackAnimation.Count == 1)
                        {
                            if (TutorialStageControl.IsTutorial())
                            {
                                if (!DealWithTutorialCurrentState(player))
                                {
                                    player.HurtTimeJudgePlayerState(player);
                                }
                            }
                            else
                            {
                                player.HurtTimeJudgePlayerState(player);
                            }
                        }
                        // After the hit moment, the attack waits on the rest of its animation.
                        player.m_dMyPlayerBaseData.currentGameFightingAttackStates = GameFightingAttackStates.PlayingAniAfterHurt;
                    }
                    break;
                case GameFightingAttackStates.PlayingAniAfterHurt:
                    // The attack counts as finished once 80% of the animation has played, not at
                    // its very end.
                    if (player.m_Player.animationCtrl.IsAnimationFinish(0.8f))
                    {
                        player.m_dMyPlayerBaseData.currentGameFightingAttackStates = GameFightingAttackStates.FinishedAttackStates;
                    }
                    break;
                case GameFightingAttackStates.PlayingBeDefendAni:
                    if (player.m_Player.animationCtrl.IsAnimationFinish())
                    {
                        player.m_dMyPlayerBaseData.currentGameFightingAttackStates = GameFightingAttackStates.FinishedAttackStates;
                    }
                    break;
                // Runs on every Execute call while the inner state stays here, first calling
                // FinishAttackJudgePlayerState and then the tutorial hook.
                case GameFightingAttackStates.FinishedAttackStates:
                    player.FinishAttackJudgePlayerState(player);
                    if (TutorialStageControl.IsTutorial())
                    {
                        DealWithtutorialAfterAttack(player);
                    }
                    break;
            }
        }
        public override void Exit(MyPlayerBase player)
        {
            // The three attack lists are kept in step: each exit removes their front entry
            // together, so all three must have an entry at index 0 whenever this state exits.
            player.m_Player.playerEffectCtrl.OffSwordEffects();
            player.m_dMyPlayerBaseData.listAttackAnimation.RemoveAt(0);
            player.m_dMyPlayerBaseData.listAttackAniWaitTime.RemoveAt(0);
            player.m_dMyPlayerBaseData.listAttackAnimationKind.RemoveAt(0);
        }
        public override bool OnMessage(MyPlayerBase player, Telegram telegram)
        {
            switch (telegram.msg)
            {
                // A hit from the controlled player lands only if no sword parry was recorded;
                // after a parry the message is still consumed (true) but has no effect. Damage is
                // the ScrapHurt amount, and the reaction depends on the health result.
                case FSMMessageType.Attacking_HurtTime:
                    if (!player.m_dMyPlayerBaseData.DefendSuccess)
                    {
                        switch (player.SubBloodIsDie(GamePlayingCtrl.GetInstance().MyPlayer.m_player.GetMyHurtBlood(MyHurtType.ScrapHurt), false))
                        {
                            // Death plays the hurt animation with overtime set and direction Up,
                            // shows the GuaCa hint and sends GameFightingDie to GamePlayingCtrl's
                            // m_dGPCEntity.
                            case SubBloodState.Die:
                                player.m_Player.animationCtrl.PlayAnimationEnforce(1f, player.GetBeHurtAnimaition(true, FingerGestures.SwipeDirection.Up));

                                UI_Manage.GetInstance().uiFightingCreator.ShowHints(HintsType.GuaCa);
                                MessageDispatcher.GetInstance().DispatchMsg(
                                            player.ID(),
                                            GamePlayingCtrl.GetInstance().m_dGPCEntity.ID(),
                                            FSMMessageType.GameFightingDie);
                                return true;
                            // Transition sends GameFightingTransition to this same player, so it
                            // leaves this state through the message dispatcher.
                            case SubBloodState.Transition:

                                UI_Manage.GetInstance().uiFightingCreator.ShowHints(HintsType.GuaCa);
                                MessageDispatcher.GetInstance().DispatchMsg(
                                            player.ID(),
                                            player.ID(),
                                            FSMMessageType.GameFightingTransition);
                                return true;
                            // NoHurt_TooFar stops the scratch sound and shows the WeiJiZhong hint
                            // in place of GuaCa.
                            case SubBloodState.NoHurt_TooFar:
                                AudioController.GetInstance().StopSound(AudioName.SFX_scratch);
                                UI_Manage.GetInstance().uiFightingCreator.ShowHints(HintsType.WeiJiZhong);
                                return true;
                            default:
                                UI_Manage.GetInstance().uiFightingCreator.ShowHints(HintsType.GuaCa);
                                return true;
                        }
                    }
                    return true;
                case FSMMessageType.Attacking_ReadyToAttack:

                    // With ReceiveMessage off, the message goes unhandled, so no parry can be
                    // recorded for the rest of this attack. DealWithTutorialCurrentState turns it
                    // off in the tutorial, and Enter turns it back on.
                    if (!player.m_dMyPlayerBaseData.ReceiveMessage)
                    {
                        return false;
                    }
                    // extraInfo is unboxed as an int and converted to a swipe direction, so the
                    // sender must box an int or an int-based enum. That direction is then checked
                    // against the attack for a sword parry.
                    player.m_dMyPlayerBaseData.DefendSuccess = player.CanSwordDefendNormalAttackSuccess((FingerGestures.SwipeDirection)(int)telegram.extraInfo);
                    if (player.m_dMyPlayerBaseData.DefendSuccess)
                    {
                        // A parry starts the slow-motion sequence on the next Execute and tells
                        // the controlled player it defended. It also adds
                        // ParamLoader.MustKillSwordDefendSuccessReback to the must-kill capacity
                        // and counts a defence.
                        player.m_dMyPlayerBaseData.currentGameFightingAttackResult = GameFightingAttackResult.SwordDefendSuccess;
                        player.m_dMyPlayerBaseData.currentGameFightingAttackStates = GameFightingAttackStates.PlayingDefendSuccess_BeforeSlow;
                        MessageDispatcher.GetInstance().DispatchMsg(player.ID(),
                                                                GamePlayingCtrl.GetInstance().MyControlPlayer.ID(),
                                                                FSMMessageType.Attacking_IsDefendSuccess);
                        UI_Manage.GetInstance().uiFightingCreator.GetMustKillCtrl().AddMustKillCapacity(ParamLoader.MustKillSwordDefendSuccessReback);
                        GamePlayingCtrl.GetInstance().m_dGameLogicCtrlData.AttackDefendNumber++;
                    }
                    else
                    {
                        player.m_dMyPlayerBaseData.currentGameFightingAttackResult = GameFightingAttackResult.SwordDefendDefeat;
                    }

                    return true;

                // Both shield success results end the sword effect early and count a defence; the
                // defeat results below only record the result.
                case FSMMessageType.Attacking_ShieldDefendSuccess:
                    player.m_Player.playerEffectCtrl.OffSwordEffects();
                    player.m_dMyPlayerBaseData.currentGameFightingAttackResult = GameFightingAttackResult.ShieldDefendSuccess;
                    GamePlayingCtrl.GetInstance().m_dGameLogicCtrlData.AttackDefendNumber += 1;
                    return true;
                case FSMMessageType.Attacking_ShieldDefendSuccess_WithSubBlood:
                    player.m_Player.playerEffectCtrl.OffSwordEffects();
                    player.m_dMyPlayerBaseData.currentGameFightingAttackResult = GameFightingAttackResult.ShieldDefendSuccess_WithSubBlood;
                    GamePlayingCtrl.GetInstance().m_dGameLogicCtrlData.AttackDefendNumber += 1;
                    return true;
                case FSMMessageType.Attacking_ShieldDefendDefeat:
                    player.m_dMyPlayerBaseData.currentGameFightingAttackResult = GameFightingAttackResult.ShieldDefendDefeat;
                    return true;
                // A successful avoid counts a defence like a shield does. Its result is not one of
                // the three that turn off the sword effect at the hit moment.
                case FSMMessageType.Attacking_AvoidDefendSuccess:
                    player.m_dMyPlayerBaseData.currentGameFightingAttackResult = GameFightingAttackResult.AvoidDefendSuccess;
                    GamePlayingCtrl.GetInstance().m_dGameLogicCtrlData.AttackDefendNumber += 1;
                    return true;
                case FSMMessageType.Attacking_AvoidDefendDefeat:
                    player.m_dMyPlayerBaseData.currentGameFightingAttackResult = GameFightingAttackResult.AvoidDefendDefeat;
                    return true;
                default:
                    return false;
            }
        }
        /// <summary>
        /// Plays an extra impact sound only for foot and shield attacks, then always schedules an
        /// enemy shout 0.4 s later: shout1 about 40% of the time, shout2 otherwise.
        /// </summary>
        private void PlayAudio(MyPlayerBase player)
        {
            switch (player.m_dMyPlayerBaseData.audioAttackType)
            {
                case AttackType.foot:
                    AudioController.GetInstance().PlaySound(AudioName.SFX_kick);
                    break;
                case AttackType.shield:
                    AudioController.GetInstance().PlaySound(AudioName.SFX_shield_attack);
                    break;
                default:
                    break;
            }

            if (MyRange.GetRandomFloat(0f, 1f) < 0.4f)
            {
                AudioController.GetInstance().PlaySoundDelay(AudioName.SFX_enemyShout1_attack, 0.4f);
            }
            else
            {
                AudioController.GetInstance().PlaySoundDelay(AudioName.SFX_enemyShout2_attack, 0.4f);
            }
        }
        /// <summary>
        /// Three tutorial stages empty the input pool and disable input as the attack starts, so no
        /// input reaches the fight until a later tutorial step turns it back on. The other listed
        /// stages do nothing.
        /// </summary>
        private void DealWithtutorialBeforeAttack(MyPlayerBase player)
        {
            switch (TutorialStageControl.GetCurrentStage())
            {
                case TutorialStage.Stage1_NormalAttack1_Attack_Small_Center:
                    break;
                case TutorialStage.Stage1_NormalAttack1_Attack_Small_Down:
                    break;
                case TutorialStage.Stage2_GenerateNormalAttack:
                    break;
                case TutorialStage.Stage2_NormalAttack2_Attack_Small_Right1:
                    InputPool.ClearPool();
                    InputPoolUpdate.SetInputEnable(false);
                    break;
                case TutorialStage.Stage2_NormalAttack2_Attack_Small_Left1:
                    InputPool.ClearPool();
                    InputPoolUpdate.SetInputEnable(false);
                    break;
                case TutorialStage.Stage3_GenerateOtherAttack:
                    break;
                case TutorialStage.Stage3_NormalAttack2_Attack_Small_Down_b:
                    InputPool.ClearPool();
                    InputPoolUpdate.SetInputEnable(false);
                    break;
                case TutorialStage.Stage3_NormalAttack2_Attack_Big_Center_b:
                    break;
                case TutorialStage.Stage3_NormalAttack2_Attack_Big_Left:
                    break;
            }
        }
        /// <summary>
        /// Called once, at 60% of the attack time. Each listed stage freezes the game with time
        /// scale 0 and sets the tutorial UI step and highlighted button. Four of them re-enable
        /// input, while Stage3_NormalAttack2_Attack_Small_Down_b clears and disables it; unlisted
        /// stages do nothing.
        /// </summary>
        private void DealWithTutorial(MyPlayerBase player)
        {
            switch (TutorialStageControl.GetCurrentStage())
            {
                case TutorialStage.Stage1_NormalAttack1_Attack_Small_Center:
                    GamePlayingCtrl.SetTimeScale(0f);
                    UI_Manage.GetInstance().uiFightingCreator.SetFightingTutorialState(FightingTutorialState.ShowShieldDefense);
                    UI_Manage.GetInstance().uiFightingCreator.SetCurrentEnableButtonTutorial(CenterOnButton.Shield);
                    break;
                case TutorialStage.Stage1_NormalAttack1_Attack_Small_Down:
                    GamePlayingCtrl.SetTimeScale(0f);
                    UI_Manage.GetInstance().uiFightingCreator.SetFightingTutorialState(FightingTutorialState.ShieldDefensWaitDizzy);
                    UI_Manage.GetInstance().uiFightingCreator.SetCurrentEnableButtonTutorial(CenterOnButton.Shield);
                    break;
                case TutorialStage.Stage2_GenerateNormalAttack:
                    GamePlayingCtrl.SetTimeScale(0f);
                    InputPoolUpdate.SetInputEnable(true);
                    UI_Manage.GetInstance().uiFightingCreator.SetFightingTutorialState(FightingTutorialState.Stage1Dizzying);
                    UI_Manage.GetInstance().uiFightingCreator.SetCurrentEnableButtonTutorial(CenterOnButton.Shield);
                    break;
                case TutorialStage.Stage2_NormalAttack2_Attack_Small_Right1:
                    GamePlayingCtrl.SetTimeScale(0f);
                    InputPoolUpdate.SetInputEnable(true);
                    UI_Manage.GetInstance().uiFightingCreator.SetFightingTutorialState(FightingTutorialState.Stage2SwordDefend1);
                    UI_Manage.GetInstance().uiFightingCreator.SetCurrentEnableButtonTutorial(CenterOnButton.Null);
                    break;
                case TutorialStage.Stage2_NormalAttack2_Attack_Small_Left1:
                    GamePlayingCtrl.SetTimeScale(0f);
                    InputPoolUpdate.SetInputEnable(true);
                    UI_Manage.GetInstance().uiFightingCreator.SetFightingTutorialState(FightingTutorialState.Stage2SwordDefend2);
                    UI_Manage.GetInstance().uiFightingCreator.SetCurrentEnableButtonTutorial(CenterOnButton.Null);
                    break;
                case TutorialStage.Stage3_NormalAttack2_Attack_Small_Down_b:
                    InputPool.ClearPool();
                    InputPoolUpdate.SetInputEnable(false);
                    GamePlayingCtrl.SetTimeScale(0f);
                    UI_Manage.GetInstance().uiFightingCreator.SetFightingTutorialState(FightingTutorialState.Stage3SheildDefendKick);
                    UI_Manage.GetInstance().uiFightingCreator.SetCurrentEnableButtonTutorial(CenterOnButton.Shield);
                    break;
                case TutorialStage.Stage3_NormalAttack2_Attack_Big_Center_b:
                    InputPool.ClearPool();
                    GamePlayingCtrl.SetTimeScale(0f);
                    UI_Manage.GetInstance().uiFightingCreator.SetFightingTutorialState(FightingTutorialState.Stage3DodgeAvoidLeft);
                    UI_Manage.GetInstance().uiFightingCreator.SetCurrentEnableButtonTutorial(CenterOnButton.AvoidLeft);
                    break;
                case TutorialStage.Stage3_NormalAttack2_Attack_Big_Left:
                    GamePlayingCtrl.SetTimeScale(0f);
                    InputPoolUpdate.SetInputEnable(true);
                    UI_Manage.GetInstance().uiFightingCreator.SetFightingTutorialState(FightingTutorialState.Stage3DodgeAvoidRight);
                    UI_Manage.GetInstance().uiFightingCreator.SetCurrentEnableButtonTutorial(CenterOnButton.AvoidRight);
                    break;
            }
        }
        /// <summary>
        /// Runs on every Execute in FinishedAttackStates during the tutorial. Most listed stages
        /// clear the input pool and the highlighted button. The two Generate stages also freeze
        /// time, re-enable input and advance the tutorial UI, while Right1, Left1 and Stage4 do
        /// nothing.
        /// </summary>
        private void DealWithtutorialAfterAttack(MyPlayerBase player)
        {
            switch (TutorialStageControl.GetCurrentStage())
            {
                case TutorialStage.Stage1_NormalAttack1_Attack_Small_Center:
                    InputPool.ClearPool();
                    UI_Manage.GetInstance().uiFightingCreator.SetCurrentEnableButtonTutorial(CenterOnButton.Null);
                    break;
                case TutorialStage.Stage1_NormalAttack1_Attack_Small_Down:
                    InputPool.ClearPool();
                    UI_Manage.GetInstance().uiFightingCreator.SetCurrentEnableButtonTutorial(CenterOnButton.Null);
                    break;
                case TutorialStage.Stage2_GenerateNormalAttack:
                    GamePlayingCtrl.SetTimeScale(0f);
                    InputPoolUpdate.SetInputEnable(true);
                    UI_Manage.GetInstance().uiFightingCreator.SetFightingTutorialState(FightingTutorialState.Stage1Dizzying);
                    InputPool.ClearPool();
                    UI_Manage.GetInstance().uiFightingCreator.SetCurrentEnableButtonTutorial(CenterOnButton.Null);
                    break;
                case TutorialStage.Stage2_NormalAttack2_Attack_Small_Right1:
                    break;
                case TutorialStage.Stage2_NormalAttack2_Attack_Small_Left1:
                    break;
                case TutorialStage.Stage3_GenerateOtherAttack:
                    GamePlayingCtrl.SetTimeScale(0f);
                    InputPoolUpdate.SetInputEnable(true);
                    UI_Manage.GetInstance().uiFightingCreator.SetFightingTutorialState(FightingTutorialState.Stage2CanAttack);
                    InputPool.ClearPool();
                    UI_Manage.GetInstance().uiFightingCreator.SetCurrentEnableButtonTutorial(CenterOnButton.Null);
                    break;
                case TutorialStage.Stage3_NormalAttack2_Attack_Small_Down_b:
                    InputPool.ClearPool();
                    UI_Manage.GetInstance().uiFightingCreator.SetCurrentEnableButtonTutorial(CenterOnButton.Null);
                    break;
                case TutorialStage.Stage3_NormalAttack2_Attack_Big_Center_b:
                    InputPool.ClearPool();
                    UI_Manage.GetInstance().uiFightingCreator.SetCurrentEnableButtonTutorial(CenterOnButton.Null);
                    break;
                case TutorialStage.Stage3_NormalAttack2_Attack_Big_Left:
                    InputPool.ClearPool();
                    UI_Manage.GetInstance().uiFightingCreator.SetCurrentEnableButtonTutorial(CenterOnButton.Null);
                    break;
                case TutorialStage.Stage4_ShowGreatJobWords:
                    break;
            }
        }
        /// <summary>
        /// return true means need stop doing judge player  state
        /// </summary>
        /// <param name="player"></param>
        /// <returns></returns>
        public bool DealWithTutorialCurrentState(MyPlayerBase player)
        {
            // The two Generate stages force a ShieldDefendSuccess result, start the dizzy
            // animation and stop this attack from taking ReadyToAttack messages until the next
            // Enter. Stage4 freezes time, enables input, shows the final tutorial step, sends
            // Attacking_AvoidDefendSuccessBeAttacked to this same player and slows the current
            // animation to a third of its speed. Other stages return false, so the normal state
            // judgement runs.
            switch (TutorialStageControl.GetCurrentStage())
            {
                case TutorialStage.Stage2_GenerateNormalAttack:
                    player.m_dMyPlayerBaseData.currentGameFightingAttackResult = GameFightingAttackResult.ShieldDefendSuccess;
                    player.m_Player.animationCtrl.PlayAnimation(1f, animation_type.React_Dizzy_Start);
                    player.m_dMyPlayerBaseData.ReceiveMessage = false;
                    return true;
                case TutorialStage.Stage3_GenerateOtherAttack:
                    player.m_dMyPlayerBaseData.currentGameFightingAttackResult = GameFightingAttackResult.ShieldDefendSuccess;
                    player.m_Player.animationCtrl.PlayAnimation(1f, animation_type.React_Dizzy_Start);
                    player.m_dMyPlayerBaseData.ReceiveMessage = false;
                    return true;
                case TutorialStage.Stage4_ShowGreatJobWords:
                    GamePlayingCtrl.SetTimeScale(0f);
                    InputPoolUpdate.SetInputEnable(true);
                    UI_Manage.GetInstance().uiFightingCreator.SetFightingTutorialState(FightingTutorialState.Stage3GreatJobAttackFree);
                    UI_Manage.GetInstance().uiFightingCreator.SetCurrentEnableButtonTutorial(CenterOnButton.Null);
                    MessageDispatcher.GetInstance().DispatchMsg(player.ID(),
                                         player.ID(),
                                         FSMMessageType.Attacking_AvoidDefendSuccessBeAttacked);
                    player.m_Player.animationCtrl.SetCurrentAnimationSpeed(player.m_Player.animationCtrl.GetCurrentAnimationSpeed() / 3);
                    return true;
            }

            return false;
        }
    }
}
