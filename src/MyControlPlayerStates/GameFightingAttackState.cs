/*
 * Drives the locally controlled player's sword attack as a singleton FSM state over
 * MyControlPlayer. Execute runs a sub-state machine kept in
 * m_dMyControlePlayerData.currentAttackStates. It waits for a swipe, then plays the attack until
 * the m_TimeBeHurt timer ends. After an optional slow-motion pause for a continued attack, it lets
 * the animation finish and goes back to waiting. OnMessage handles replies from the AI player
 * (sword defend, continue-attack check, shield defend) by changing flags and timers in the shared
 * player data, which later Execute calls read. DealWithInput turns avoid, shield and must-kill
 * buttons into messages the player sends to itself.
 */
using UnityEngine;

namespace MyControlPlayerStates
{
    class GameFightingAttackState : State<MyControlPlayer>
    {
        /// <summary>
        /// One lazily created object serves every MyControlPlayer, so it holds no per-player
        /// progress; all attack progress lives in m_dMyControlePlayerData.
        /// </summary>
        private static GameFightingAttackState instance = null;

        private GameFightingAttackState() { }

        /// <summary>
        /// The first call creates the instance; every later call returns that same object.
        /// </summary>
        public static GameFightingAttackState GetInstance()
        {
            if (instance == null)
            {
                instance = new GameFightingAttackState();
            }
            return instance;
        }

        /// <summary>
        /// Starts each entry with no continue flag, a reset over-time record and the WaitingAttack
        /// sub-state, so the first Execute only waits for input.
        /// </summary>
        public override void Enter(MyControlPlayer player)
        {
            // isContinueAttack is read when the hurt timer ends in PlayingAttackAniBeforeHurt.
            // Clearing it here keeps a value from an earlier entry from sending the next attack
            // down the slow-motion path.
            player.m_dMyControlePlayerData.isContinueAttack = false;
            // The over-time record is extended by AddOneAttack on each swipe, and its
            // listDirections is read by the Attacking_IsDefendSuccess and
            // Attacking_CanJudgeContinueAttack handlers.
            player.m_dMyControlePlayerData.m_dOvertimePara.ClearOvertimePara();

            player.m_dMyControlePlayerData.currentAttackStates = AttackStates.WaitingAttack;
        }

        /// <summary>
        /// Each call handles one step of the current sub-state. A transition only sets
        /// currentAttackStates, so the new sub-state's code runs on the next call.
        /// </summary>
        public override void Execute(MyControlPlayer player)
        {
            switch (player.m_dMyControlePlayerData.currentAttackStates)
            {
                case AttackStates.WaitingAttack:
                    // Restarts the stance animation only when something else is playing, so the
                    // stance is not restarted on every call while waiting.
                    if (player.m_dMyControlePlayerData.controlPlayer.animationCtrl.GetCurrentAnimationType() != animation_type.Move_Stance)
                    {
                        player.m_dMyControlePlayerData.controlPlayer.animationCtrl.PlayAnimation(1, animation_type.Move_Stance);
                    }
                    // Button input is checked before the swipe, so an avoid, shield or must-kill
                    // press in the same frame wins. The swipe then stays unconsumed, because the
                    // return skips the ClearPool below.
                    if (DealWithInput(player)) return;

                    if (InputPool.HasSwipeDirection)
                    {
                        // When a new swipe interrupts an attack animation that is still playing,
                        // the AI is told the previous attack finished before the new one is
                        // announced.
                        if (player.m_dMyControlePlayerData.controlPlayer.animationCtrl.IsPlayAttackAnimation())
                        {
                            MessageDispatcher.GetInstance().DispatchMsg(player.ID(), GamePlayingCtrl.GetInstance().AIPlayer.m_player.ID(),
                                    FSMMessageType.Attacking_FinishAttack);
                        }

                        // The swipe is mapped to an attack animation, and its frame data is looked
                        // up by the enum's name. The cast requires that entry to be an
                        // AnimationParaNormalAttack.
                        animation_type attackAniType = player.m_dMyControlePlayerData.controlPlayer.m_player.GetSwipeAnimation(InputPool.SwipeDirection);

                        AnimationParaBase animationPara = AnimationManager.animationList[attackAniType.ToString()];
                        AnimationParaNormalAttack normalAttackPara = (AnimationParaNormalAttack)animationPara;
                        // Converts frame numbers into a normalized start point. For example, start
                        // frame 10, end frame 70 and playerAttackStartFrame 15 give totalTime 60
                        // and animationBeginTime 0.25.
                        float totalTime = normalAttackPara.animationEndFrame - normalAttackPara.animationStartFrame;
                        float animationBeginTime = normalAttackPara.playerAttackStartFrame / totalTime;

                        //设置播放声音
                        player.m_dMyControlePlayerData.hasPlayAudio = false;
                        // Uses the same normalization: a playAudioFrame of 30 over 60 frames gives
                        // 0.5, which PlayingAttackAniBeforeHurt compares with the animation's
                        // progress.
                        player.m_dMyControlePlayerData.playAudioTime = normalAttackPara.playAudioFrame / totalTime;
                        player.m_dMyControlePlayerData.playAudioName = AudioName.SFX_shout1_attack;

                        // The animation must be started before the normalized time is set, because
                        // SetCurrentAnimationNormalizedTime works on whichever animation is
                        // current.
                        player.m_dMyControlePlayerData.controlPlayer.animationCtrl.PlayAnimationEnforce(player.m_dMyControlePlayerData.CurrentAttackAniSpeed, attackAniType);
                        player.m_dMyControlePlayerData.controlPlayer.animationCtrl.SetCurrentAnimationNormalizedTime(animationBeginTime);

                        // Read after the new animation has been started and positioned. The value
                        // becomes the m_TimeBeHurt period, which decides when the hit lands.
                        float hurtTimeToCut = player.GetCurrentAnimationHurtRealTime();

                        float swordEffectRealTime = player.GetSwordEffectRealTime();
                        PlayerShaderEffectsCtrl.GetInstance().TurnOnMySwordHitEffect(swordEffectRealTime, InputPool.SwipeDirection);
                        player.m_dMyControlePlayerData.controlPlayer.playerEffectCtrl.OnSwordEffects(player.m_dMyControlePlayerData.controlPlayer.animationCtrl.GetAnimationClip(attackAniType),
                            normalAttackPara.playerEffectStartFrame, normalAttackPara.playerEffectEndFrame, false);

                        player.m_dMyControlePlayerData.m_TimeBeHurt.ResetPeriodTime(hurtTimeToCut);
                        // Stores the swipe direction with the logic time. The last entry of
                        // listDirections later selects the defend and big-attack animations in
                        // OnMessage.
                        player.m_dMyControlePlayerData.m_dOvertimePara.AddOneAttack(InputPool.SwipeDirection, GamePlayingCtrlData.LogicTime);

                        GamePlayingCtrl.GetInstance().mainCameraCtrl.SetCameraMoveInterface(InputPool.SwipeDirection);

                        // Cleared for every new swipe. Only an Attacking_IsDefendSuccess message
                        // during this attack sets it again.
                        player.m_dMyControlePlayerData.isSwordDefendSuccess = false;

                        // The direction is sent to the AI before ClearPool, so the swipe is read
                        // once here and is not taken again on the next call.
                        MessageDispatcher.GetInstance().DispatchMsg(player.ID(), GamePlayingCtrl.GetInstance().AIPlayer.m_player.ID(),
                            FSMMessageType.Attacking_ReadyToAttack, InputPool.SwipeDirection);
                        InputPool.ClearPool();

                        player.m_dMyControlePlayerData.currentAttackStates = AttackStates.PlayingAttackAniBeforeHurt;
                    }
                    break;

                case AttackStates.PlayingAttackAniBeforeHurt:
                    // hasPlayAudio makes the shout play only once, after the animation passes
                    // playAudioTime. shout1 comes from a normal swipe and plays at once; shout2 is
                    // set by a continued attack and plays 0.5 later.
                    if (!player.m_dMyControlePlayerData.hasPlayAudio && player.m_dMyControlePlayerData.controlPlayer.animationCtrl.IsAnimationFinish(player.m_dMyControlePlayerData.playAudioTime))
                    {
                        player.m_dMyControlePlayerData.hasPlayAudio = true;

                        switch (player.m_dMyControlePlayerData.playAudioName)
                        {
                            case AudioName.SFX_shout1_attack:
                                AudioController.GetInstance().PlaySound(AudioName.SFX_shout1_attack);
                                break;

                            case AudioName.SFX_shout2_attack:
                                AudioController.GetInstance().PlaySoundDelay(player.m_dMyControlePlayerData.playAudioName, 0.5f);
                                break;
                        }
                    }

                    // The hit moment: m_TimeBeHurt has run out. Its length comes from the
                    // animation, or 0.25 after a sword defend, or is reset by a continued attack.
                    if (player.m_dMyControlePlayerData.m_TimeBeHurt.IsTimeEnd())
                    {
                        player.m_dMyControlePlayerData.m_TimeBeHurt.DisableRegulator();
                        //仍然处于攻击状态,没当前攻击动作没有被防住
                        if (player.m_dMyControlePlayerData.isContinueAttack)
                        {
                            //只有三连击进行顿帧
                            player.m_dMyControlePlayerData.currentAttackStates = AttackStates.PlayingBeforeSlowing;
                            // A continued attack waits 0.08 more before the slow-motion step
                            // begins.
                            player.m_dMyControlePlayerData.m_TimeSlowAttack.ResetPeriodTime(0.08f);
                        }
                        else
                        {
                            // Without a continued attack, the slow-motion steps are skipped.
                            player.m_dMyControlePlayerData.currentAttackStates = AttackStates.PlayingAttackAniAfterHurt;
                        }

                        // Tells the AI the hit lands now. The defend-success animation below is
                        // played only after this dispatch.
                        MessageDispatcher.GetInstance().DispatchMsg(player.ID(), GamePlayingCtrl.GetInstance().AIPlayer.m_player.ID(),
                            FSMMessageType.Attacking_HurtTime);

                        //这个必须放到AI掉血后处理
                        if (player.m_dMyControlePlayerData.isSwordDefendSuccess)
                        {
                            // swordDefendSuccessAniType was stored by the
                            // Attacking_IsDefendSuccess handler from the last recorded swipe
                            // direction.
                            player.m_dMyControlePlayerData.controlPlayer.animationCtrl.PlayAnimation(1f, 0.1f,
                                player.m_dMyControlePlayerData.swordDefendSuccessAniType);
                        }
                    }
                    break;

                case AttackStates.PlayingBeforeSlowing:
                    if (player.m_dMyControlePlayerData.m_TimeSlowAttack.IsTimeEnd())
                    {
                        player.m_dMyControlePlayerData.currentAttackStates = AttackStates.PlayingIsSlowing;
                        // Slows the game to 0.2 time scale, and m_TimeSlowAttack is restarted with
                        // a 0.3 period to end the slow-down.
                        GamePlayingCtrl.SetTimeScale(0.2f);
                        player.m_dMyControlePlayerData.m_TimeSlowAttack.ResetPeriodTime(0.3f);
                    }
                    break;

                case AttackStates.PlayingIsSlowing:
                    if (player.m_dMyControlePlayerData.m_TimeSlowAttack.IsTimeEnd())
                    {
                        player.m_dMyControlePlayerData.m_TimeSlowAttack.DisableRegulator();
                        // Restores normal speed before the attack animation is allowed to finish.
                        GamePlayingCtrl.SetTimeScale(1);
                        player.m_dMyControlePlayerData.currentAttackStates = AttackStates.PlayingAttackAniAfterHurt;
                    }
                    break;

                case AttackStates.PlayingAttackAniAfterHurt:
                    // Waits until the animation reaches CurrentAttackAniFinish, tells the AI the
                    // attack is over, and returns to WaitingAttack for the next swipe. The time
                    // scale is reset again for the case where slow motion was still active.
                    if (player.m_dMyControlePlayerData.controlPlayer.animationCtrl.IsAnimationFinish(player.m_dMyControlePlayerData.CurrentAttackAniFinish))
                    {
                        MessageDispatcher.GetInstance().DispatchMsg(player.ID(), GamePlayingCtrl.GetInstance().AIPlayer.m_player.ID(),
                                FSMMessageType.Attacking_FinishAttack);
                        player.m_dMyControlePlayerData.currentAttackStates = AttackStates.WaitingAttack;

                        //恢复时间
                        GamePlayingCtrl.SetTimeScale(1);
                    }
                    break;

                case AttackStates.WaitingAttackFinishToIdle:
                    // Reached only from the Attacking_ShieldDefendSuccess handler. The small react
                    // animation runs to 0.6 of its length before the player goes back to idle.
                    if (player.m_dMyControlePlayerData.controlPlayer.animationCtrl.IsAnimationFinish(0.6f))
                    {
                        player.GetFSM().ChangeState(GameFightingIdleState.GetInstance());
                    } 
                    break;
            }
        }

        /// <summary>
        /// Restores the time scale and turns off both sword effects, so leaving during slow motion
        /// or mid-swing does not leave them active in the next state.
        /// </summary>
        public override void Exit(MyControlPlayer player)
        {
            GamePlayingCtrl.SetTimeScale(1);
            player.m_dMyControlePlayerData.controlPlayer.playerEffectCtrl.OffSwordEffects();
            PlayerShaderEffectsCtrl.GetInstance().TurnOffMySwordHitEffect();
        }

        /// <summary>
        /// Returns true for the messages handled below and false for any other message.
        /// </summary>
        public override bool OnMessage(MyControlPlayer player, Telegram telegram)
        {
            switch (telegram.msg)
            {
                case FSMMessageType.Attacking_IsDefendSuccess:
                    //这里没有检测躲躲闪闪
                    GameDataSave.AddDialyTaskSwordDefendSuccess();
                    GameDataSave.AddAchievementSwordDefendSuccess();

                    animation_type swipeType;
                    // With no recorded swipe, the handler returns before setting
                    // isSwordDefendSuccess. The task and achievement counters above have already
                    // been incremented by then.
                    int listCount = player.m_dMyControlePlayerData.m_dOvertimePara.listDirections.Count;
                    if (listCount <= 0)
                    {
                        return true;
                    }
                    else
                    {
                        // The last recorded swipe direction chooses the defend reaction animation.
                        swipeType = player.m_dMyControlePlayerData.controlPlayer.m_player.GetSwipeDefendAttackAnimation(player.m_dMyControlePlayerData.m_dOvertimePara.listDirections[listCount - 1]);
                    }

                    player.m_dMyControlePlayerData.isSwordDefendSuccess = true;
                    player.m_dMyControlePlayerData.swordDefendSuccessAniType = swipeType;

                    player.m_dMyControlePlayerData.controlPlayer.playerEffectCtrl.OffSwordEffects();
                    PlayerShaderEffectsCtrl.GetInstance().TurnOffMySwordHitEffect();

                    // Restarts the hurt timer with 0.25, so the hit moment in Execute, and with it
                    // the defend animation, comes 0.25 after this message.
                    player.m_dMyControlePlayerData.m_TimeBeHurt.ResetPeriodTime(0.25f);
                    return true;


                case FSMMessageType.Attacking_CanJudgeContinueAttack:
                    // A confirmed continued attack sets the flag that selects the slow-motion path
                    // at the hit moment. It then restarts a big attack at AttackFastAniSpeed with
                    // a new hurt timer, effects, a hint and shout2.
                    if (player.IsContinueAttacking())
                    {
                        player.m_dMyControlePlayerData.isContinueAttack = true;
                        int directionCount = player.m_dMyControlePlayerData.m_dOvertimePara.listDirections.Count;
                        animation_type nextAttackAniType;
                        // Starts as the pool's current swipe. GetSwipeBigAttackAnimation receives
                        // it by ref, and whatever value it holds afterwards aims the big hit
                        // effect.
                        FingerGestures.SwipeDirection direction = InputPool.SwipeDirection;
                        if (directionCount <= 0)
                        {
                            // With no recorded direction, the current animation is replayed
                            // instead of a big attack.
                            nextAttackAniType = player.m_dMyControlePlayerData.controlPlayer.animationCtrl.GetCurrentAnimationType();
                        }
                        else
                        {
                            nextAttackAniType = player.m_dMyControlePlayerData.controlPlayer.m_player.GetSwipeBigAttackAnimation
                                (player.m_dMyControlePlayerData.m_dOvertimePara.listDirections[directionCount - 1], ref direction);
                        }
                        player.m_dMyControlePlayerData.controlPlayer.animationCtrl.PlayAnimationEnforce(ParamLoader.AttackFastAniSpeed, nextAttackAniType);
                        player.m_dMyControlePlayerData.m_TimeBeHurt.ResetPeriodTime(player.GetCurrentAnimationHurtRealTime());

                        //计算特效参数
                        AnimationParaBase animationPara = AnimationManager.animationList[nextAttackAniType.ToString()];
                        player.m_dMyControlePlayerData.controlPlayer.playerEffectCtrl.OnSwordEffects(player.m_dMyControlePlayerData.controlPlayer.animationCtrl.GetAnimationClip(nextAttackAniType),
                            ((AnimationParaNormalAttack)animationPara).playerEffectStartFrame, ((AnimationParaNormalAttack)animationPara).playerEffectEndFrame, false);

                        float swordEffectRealTime = player.GetSwordEffectRealTime();
                        PlayerShaderEffectsCtrl.GetInstance().TurnOnMySwordBigHitEffect(swordEffectRealTime, direction);

                        UI_Manage.GetInstance().uiFightingCreator.ShowHints(HintsType.SanLianJi);

                        //吼声,攻击声设置
                        AnimationParaNormalAttack animationNormalAttackPara = (AnimationParaNormalAttack)animationPara;
                        player.m_dMyControlePlayerData.hasPlayAudio = false;
                        // The cast makes this a floating-point division. For example, 30 / (70 -
                        // 10) gives 0.5.
                        player.m_dMyControlePlayerData.playAudioTime = (float)animationNormalAttackPara.playAudioFrame / (animationNormalAttackPara.animationEndFrame - animationNormalAttackPara.animationStartFrame);
                        player.m_dMyControlePlayerData.playAudioName = AudioName.SFX_shout2_attack;
                    }
                    else
                    {
                        player.m_dMyControlePlayerData.isContinueAttack = false;
                    }

                    // This talent check runs whether or not the continue check passed. It clears
                    // the five-attack data and, if attackChargeOn is set, adds to the talent
                    // shield.
                    if (player.isTalentContinueAttack())
                    {
                        player.m_dMyControlePlayerData.m_dOvertimePara.ClearFiveAttackPara();

                        if (player.m_dMyControlePlayerData.controlPlayer.m_player.m_dMyPlayerBaseData.m_dPlayerProperties.talentAddPara.attackChargeOn)
                        {
                            player.AddTalentShieldNumber();
                        }
                    }
                    // Every Attacking_CanJudgeContinueAttack message refills must-kill capacity,
                    // whatever the outcome above.
                    UI_Manage.GetInstance().uiFightingCreator.GetMustKillCtrl().AddMustKillCapacity(ParamLoader.MustKillAttackReback);
                    return true;

                case FSMMessageType.Attacking_ShieldDefendSuccess:
                    // The AI's shield stopped the attack. Effects are turned off, a small react
                    // plays in the sword's direction, and WaitingAttackFinishToIdle takes the
                    // player back to idle.
                    player.m_dMyControlePlayerData.controlPlayer.playerEffectCtrl.OffSwordEffects();
                    PlayerShaderEffectsCtrl.GetInstance().TurnOffMySwordHitEffect();

                    FingerGestures.SwipeDirection tempDirection = player.m_dMyControlePlayerData.controlPlayer.m_player.GetAnimationSwordDir();
                    player.m_dMyControlePlayerData.controlPlayer.m_player.PlayAnimationSmallReact(1, tempDirection);

                    player.m_dMyControlePlayerData.currentAttackStates = AttackStates.WaitingAttackFinishToIdle;

                    // Resets any slow motion that was active when the shield defend arrived.
                    GamePlayingCtrl.SetTimeScale(1);
                    return true;

                case FSMMessageType.Attacking_HurtTime:
                    // An enemy hit landing while attacking is always passed on as an injury to the
                    // player itself.
                    MessageDispatcher.GetInstance().DispatchMsg(player.ID(), player.ID(), FSMMessageType.GameFightingBeinjured);
                    return true;

                case FSMMessageType.GameFightingOutburst_ReadyTo:
                    // Replays the defend reaction at speed 1 if this attack was sword-defended.
                    if (player.m_dMyControlePlayerData.isSwordDefendSuccess)
                    {
                        player.m_dMyControlePlayerData.controlPlayer.animationCtrl.PlayAnimationEnforce(1f,
                                player.m_dMyControlePlayerData.swordDefendSuccessAniType);
                    }
                    return true;
            }

            return false;
        }

        /// <summary>
        /// Checks buttons in priority order (avoid, then shield, then must-kill) and sends at most
        /// one self message. A true result tells Execute to stop handling the frame.
        /// </summary>
        public bool DealWithInput(MyControlPlayer player)
        {
            // Either side's avoid button counts, whether it was pressed or is still being touched.
            if (InputPool.buttonAvoidLeftIsPressed || InputPool.buttonAvoidRightIsPressed ||
                InputPool.buttonAvoidLeftIsTouching || InputPool.buttonAvoidRightIsTouching)
            {
                Debug.Log("GameFightingAttackState -->GameFightingAvoid ");
                MessageDispatcher.GetInstance().DispatchMsg(player.ID(), player.ID(), FSMMessageType.GameFightingAvoid);
                return true;
            }
            else if (InputPool.buttonShieldIsPressed)
            {
                MessageDispatcher.GetInstance().DispatchMsg(player.ID(), player.ID(), FSMMessageType.GameFightingShield);
                return true;
            }
            else if(InputPool.buttonMustKill)
            {
                MessageDispatcher.GetInstance().DispatchMsg(player.ID(), player.ID(), FSMMessageType.GameFightingMustKill);
                return true;
            }
            return false;
        }
    }
}
