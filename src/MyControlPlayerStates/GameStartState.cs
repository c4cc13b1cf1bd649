/*
 * Holds the control player's states: an empty start state, the waiting state before the fight, a
 * fighting idle state that turns button input into messages, and an outburst state that runs a
 * scripted chain of prompted strikes. Each class is a lazily created singleton with no per-player
 * fields. Progress lives in m_dMyControlePlayerData, and Execute reads the sub-steps and indexes
 * that Enter resets. Transitions go through MessageDispatcher: the idle state sends messages to
 * the player's own ID, and the outburst state reacts to prompt messages and tells the AI player
 * when to take a hit and when the chain is over.
 */
using System;
using System.Linq;
using UnityEngine;
using CommonWaitingTouchFightingState;

namespace MyControlPlayerStates
{
    /// <summary>
    /// A placeholder state whose hooks all do nothing. OnMessage returns false for every telegram,
    /// so no telegram is marked handled.
    /// </summary>
    class GameStartState : State<MyControlPlayer>
    {
        private static GameStartState instance;
        private GameStartState() { }
        public static GameStartState GetInstance()
        {
            if (instance == null)
            {
                instance = new GameStartState();
            }
            return instance;
        }

        //几种状态的切换
        public override void Enter(MyControlPlayer player)
        {
        }
        public override void Execute(MyControlPlayer player)
        {
        }
        public override void Exit(MyControlPlayer player) { }
        public override bool OnMessage(MyControlPlayer player, Telegram telegram)
        {
            return false;
        }
    }

    /// <summary>
    /// The waiting logic for the controlled player, using the Player positions and
    /// currentWaitingStates. The message handler decides how the sub-step advances.
    /// </summary>
    class GameWaitingTouchFighting : State<MyControlPlayer>
    {
        private static GameWaitingTouchFighting instance;
        private GameWaitingTouchFighting() { }
        public static GameWaitingTouchFighting GetInstance()
        {
            if (instance == null)
            {
                instance = new GameWaitingTouchFighting();
            }
            return instance;
        }


        //几种状态的切换
        public override void Enter(MyControlPlayer player)
        {
            // Entering places the player at the fighting spot and resets the sub-step.
            player.m_dMyControlePlayerData.controlPlayer.SetPosition(GameRegionPos.PlayerFightingPos);
            // The speed setting is changed through GamePlayingCtrl's MyControlPlayer rather than
            // through the player passed in.
            GamePlayingCtrl.GetInstance().MyControlPlayer.SetCurrentAttackSpeedFast(false);


            player.m_dMyControlePlayerData.currentWaitingStates = WaitingTouchStates.InitWaiting;
            // PlayAnimationEnforce is used here instead of the plain PlayAnimation used elsewhere,
            // and a normalized time of 0.5 starts the stance clip halfway through.
            player.m_dMyControlePlayerData.controlPlayer.animationCtrl.PlayAnimationEnforce(1.2f, animation_type.Move_Stance);
            player.m_dMyControlePlayerData.controlPlayer.animationCtrl.SetCurrentAnimationNormalizedTime(0.5f);

        }
        public override void Execute(MyControlPlayer player)
        {
            switch (player.m_dMyControlePlayerData.currentWaitingStates)
            {
                case WaitingTouchStates.InitWaiting:
                    break;
                case WaitingTouchStates.WaitingOppWalk:
                    break;
                case WaitingTouchStates.WalkToDes:  //setout
                    // As in the AI version, Idle run mode after a WalkToDes walk counts as
                    // arrival. Moving to ArriveDes keeps the arrival message from being sent again
                    // on every frame.
                    if (player.m_dMyControlePlayerData.controlPlayer.GetCurrentRunMode() == run_mode.Idle)
                    {
                        player.m_dMyControlePlayerData.controlPlayer.animationCtrl.PlayAnimation(1f, animation_type.Move_Stance);
                        MessageDispatcher.GetInstance().DispatchMsg(player.ID(), GamePlayingCtrl.GetInstance().m_dGPCEntity.ID(), FSMMessageType.WaitingTouchFightingState_ArriveDes);
                        player.m_dMyControlePlayerData.currentWaitingStates = WaitingTouchStates.ArriveDes;
                    }

                    break;
                case WaitingTouchStates.ArriveDes:
                    break;
                case WaitingTouchStates.WaitingClickBattle:
                    break;
            }
        }
        public override void Exit(MyControlPlayer player) { }
        public override bool OnMessage(MyControlPlayer player, Telegram telegram)
        {
            switch (telegram.msg)
            {
                case FSMMessageType.WaitingTouchFightingState_PlayWaitingAni:
                    player.m_dMyControlePlayerData.controlPlayer.SetPosition(GameRegionPos.PlayerFightingPos);
                    // The player is placed and held in the stance while the opponent walks in.
                    player.m_dMyControlePlayerData.currentWaitingStates = WaitingTouchStates.WaitingOppWalk;
                    player.m_dMyControlePlayerData.controlPlayer.animationCtrl.PlayAnimation(1f, animation_type.Move_Stance);
                    return true;
                case FSMMessageType.WaitingTouchFightingState_PlayWalkAni:

                    // Walk-in: the player is teleported to PlayerWalkStartPos, then the Arrive run
                    // mode carries it to PlayerFightingPos while Execute waits for Idle.
                    player.m_dMyControlePlayerData.controlPlayer.SetPosition(GameRegionPos.PlayerWalkStartPos);
                    player.m_dMyControlePlayerData.controlPlayer.SetCurrentRunMode(run_mode.Arrive, GameRegionPos.PlayerFightingPos);
                    player.m_dMyControlePlayerData.currentWaitingStates = WaitingTouchStates.WalkToDes;
                    return true;
                case FSMMessageType.WaitingTouchFightingState_WaitingClickBattle:

                    // Stopping the run mode first ends any unfinished walk here at the fighting
                    // position, and the WalkToDes arrival message is then not sent.
                    player.m_dMyControlePlayerData.controlPlayer.SetCurrentRunMode(run_mode.Idle, Vector3.zero);
                    player.m_dMyControlePlayerData.controlPlayer.SetPosition(GameRegionPos.PlayerFightingPos);
                    player.m_dMyControlePlayerData.controlPlayer.animationCtrl.PlayAnimation(1f, animation_type.Move_Stance);
                    player.m_dMyControlePlayerData.currentWaitingStates = WaitingTouchStates.WaitingClickBattle;
                    return true;
                // ClickedBattle is recognised but not handled: it breaks out and the method
                // returns false.
                case FSMMessageType.WaitingTouchFightingState_ClickedBattle:
                    break;
            }
            return false;
        }
    }

    class GameFightingIdleState : State<MyControlPlayer>
    {
        private static GameFightingIdleState instance;
        private GameFightingIdleState() { }
        public static GameFightingIdleState GetInstance()
        {
            if (instance == null)
            {
                instance = new GameFightingIdleState();
            }
            return instance;
        }


        //几种状态的切换
        public override void Enter(MyControlPlayer player)
        {
            // Entering idle only plays the stance clip, and Exit has nothing to undo.
            player.m_dMyControlePlayerData.controlPlayer.animationCtrl.PlayAnimation(1f, animation_type.Move_Stance);
        }
        public override void Execute(MyControlPlayer player)
        {
            // Inputs are checked in priority order: avoid (pressed or touching on either side),
            // then shield, then mustkill, and last a swipe. At most one request is sent per frame,
            // each to the player's own ID, so the state change itself is left to message handling.
            // With nothing pressed, the frame does nothing.
            if (InputPool.buttonAvoidLeftIsPressed || InputPool.buttonAvoidRightIsPressed || InputPool.buttonAvoidLeftIsTouching || InputPool.buttonAvoidRightIsTouching)
            {
                Debug.Log("GameFightingIdleState -->GameFightingAvoid ");
                MessageDispatcher.GetInstance().DispatchMsg(player.ID(), player.ID(), FSMMessageType.GameFightingAvoid);
            }
            else if (InputPool.buttonShieldIsPressed)
            {
                MessageDispatcher.GetInstance().DispatchMsg(player.ID(), player.ID(), FSMMessageType.GameFightingShield);
            }
            else if (InputPool.buttonMustKill)
            {
                MessageDispatcher.GetInstance().DispatchMsg(player.ID(), player.ID(), FSMMessageType.GameFightingMustKill);
            }
            else if (InputPool.HasSwipeDirection)
            {
                MessageDispatcher.GetInstance().DispatchMsg(player.ID(), player.ID(), FSMMessageType.GameFightingAttack);
            }
        }
        public override void Exit(MyControlPlayer player) {
        }
        public override bool OnMessage(MyControlPlayer player, Telegram telegram)
        {
            switch (telegram.msg)
            {
                // A hurt-timing telegram is not acted on here. It is re-sent to the player itself
                // as GameFightingBeinjured, and true marks it handled.
                case FSMMessageType.Attacking_HurtTime:
                    MessageDispatcher.GetInstance().DispatchMsg(player.ID(), player.ID(), FSMMessageType.GameFightingBeinjured);
                    return true;
            }
            return false;
        }
    }

    /// <summary>
    /// Runs one outburst: a chain of prompted strikes, each opened by a begin prompt and answered
    /// by a matching touch or swipe. If a dodge was under way when the state was entered, that
    /// dodge is played out first.
    /// </summary>
    class GameFightingOutburstState : State<MyControlPlayer>
    {
        private static GameFightingOutburstState instance;
        private GameFightingOutburstState() { }
        public static GameFightingOutburstState GetInstance()
        {
            if (instance == null)
            {
                instance = new GameFightingOutburstState();
            }
            return instance;
        }


        //几种状态的切换
        public override void Enter(MyControlPlayer player)
        {
            // With no outburst sequences loaded, the state goes straight to FinishOutburst, so
            // Execute ends the outburst on its first call.
            if (AnimationManager.outburstListCtrl.Count < 1)
            {
                player.m_dMyControlePlayerData.currentOutburstStates = OutburstStates.FinishOutburst;
                return;
            }

            // Picks one sequence at random and starts at its first step. With three sequences
            // loaded, the call is GetRandomInt(0, 2).
            player.m_dMyControlePlayerData.outburstListIndex = MyRange.GetRandomInt(0, AnimationManager.outburstListCtrl.Count - 1);
            player.m_dMyControlePlayerData.outburstIndex = 0;

            // If a dodge animation is still playing, Execute plays that dodge out first; otherwise
            // it waits for the first prompt. Input stays locked out until a begin prompt arrives.
            if (player.m_dMyControlePlayerData.controlPlayer.m_player.IsPlayingAvoidAni())
            {
                player.m_dMyControlePlayerData.currentOutburstStates = OutburstStates.WaitingAvoidInit;
            }
            else
            {
                player.m_dMyControlePlayerData.currentOutburstStates = OutburstStates.ResetCurrentOutburstAttack;
            }
            player.m_dMyControlePlayerData.CanReactOutburst = false;
        }

        public override void Execute(MyControlPlayer player)
        {
            switch (player.m_dMyControlePlayerData.currentOutburstStates)
            {
                case OutburstStates.WaitingAvoidInit:
                    // This guards against a sequence with zero steps. outburstIndex is still 0
                    // right after Enter, so the branch fires only when count is 0.
                    if (player.m_dMyControlePlayerData.outburstIndex >= AnimationManager.outburstListCtrl[player.m_dMyControlePlayerData.outburstListIndex].count)
                    {
                        player.m_dMyControlePlayerData.currentOutburstStates = OutburstStates.FinishOutburst;
                        break;
                    }
                    // The current dodge clip picks the phase to continue from and its timeout.
                    // Downing clips lead to WaitingAvoidDowning and Holding clips to
                    // WaitingAvoidHolding, with a 0.5 s or 2 s limit per case as written. Any
                    // other clip skips straight to waiting for prompts, and isVoidLeft records the
                    // side for the later phases.
                    animation_type ani = player.m_dMyControlePlayerData.controlPlayer.animationCtrl.GetCurrentAnimationType();
                    switch (ani)
                    {
                        case animation_type.Player_Dodge_Left_Downing:
                            player.m_dMyControlePlayerData.m_TimeWaitingTime.ResetPeriodTime(0.5f);
                            player.m_dMyControlePlayerData.isVoidLeft = true;
                            player.m_dMyControlePlayerData.currentOutburstStates = OutburstStates.WaitingAvoidDowning;
                            break;
                        case animation_type.Player_Dodge_Left_Holding:
                            player.m_dMyControlePlayerData.m_TimeWaitingTime.ResetPeriodTime(2f);
                            player.m_dMyControlePlayerData.isVoidLeft = true;
                            player.m_dMyControlePlayerData.currentOutburstStates = OutburstStates.WaitingAvoidHolding;
                            break;
                        case animation_type.Player_Dodge_Right_Downing:
                            player.m_dMyControlePlayerData.m_TimeWaitingTime.ResetPeriodTime(2f);
                            player.m_dMyControlePlayerData.isVoidLeft = false;
                            player.m_dMyControlePlayerData.currentOutburstStates = OutburstStates.WaitingAvoidDowning;
                            break;
                        case animation_type.Player_Dodge_Right_Holding:
                            player.m_dMyControlePlayerData.m_TimeWaitingTime.ResetPeriodTime(0.5f);
                            player.m_dMyControlePlayerData.isVoidLeft = false;
                            player.m_dMyControlePlayerData.currentOutburstStates = OutburstStates.WaitingAvoidHolding;
                            break;
                        default:
                            player.m_dMyControlePlayerData.currentOutburstStates = OutburstStates.ResetCurrentOutburstAttack;
                            break;
                    }
                    break;
                case OutburstStates.WaitingAvoidDowning:
                    // The down phase ends at half the clip or when the timer runs out. If that
                    // side's avoid button is still touched, the hold clip plays with a 1.5 s
                    // limit; otherwise the rise clip plays with 0.5 s.
                    if (player.m_dMyControlePlayerData.controlPlayer.animationCtrl.IsAnimationFinish(0.5f) ||
                        player.m_dMyControlePlayerData.m_TimeWaitingTime.IsTimeEnd())
                    {
                        if (player.m_dMyControlePlayerData.isVoidLeft)
                        {
                            if (InputPool.buttonAvoidLeftIsTouching)
                            {
                                player.m_dMyControlePlayerData.m_TimeWaitingTime.ResetPeriodTime(1.5f);
                                player.m_dMyControlePlayerData.controlPlayer.animationCtrl.PlayAnimation(1, 0.05f,
                                    animation_type.Player_Dodge_Left_Holding);
                                player.m_dMyControlePlayerData.currentOutburstStates = OutburstStates.WaitingAvoidHolding;
                            }
                            else
                            {
                                player.m_dMyControlePlayerData.m_TimeWaitingTime.ResetPeriodTime(0.5f);
                                player.m_dMyControlePlayerData.controlPlayer.animationCtrl.PlayAnimation(1, 0.05f,
                                    animation_type.Player_Dodge_Left_Uping);
                                player.m_dMyControlePlayerData.currentOutburstStates = OutburstStates.WaitingAvoidUping;
                            }
                        }
                        else
                        {
                            if (InputPool.buttonAvoidRightIsTouching)
                            {
                                player.m_dMyControlePlayerData.m_TimeWaitingTime.ResetPeriodTime(1.5f);
                                player.m_dMyControlePlayerData.controlPlayer.animationCtrl.PlayAnimation(1, 0.05f,
                                    animation_type.Player_Dodge_Right_Holding);
                                player.m_dMyControlePlayerData.currentOutburstStates = OutburstStates.WaitingAvoidHolding;
                            }
                            else
                            {
                                player.m_dMyControlePlayerData.m_TimeWaitingTime.ResetPeriodTime(0.5f);
                                player.m_dMyControlePlayerData.controlPlayer.animationCtrl.PlayAnimation(1, 0.05f,
                                    animation_type.Player_Dodge_Right_Uping);
                                player.m_dMyControlePlayerData.currentOutburstStates = OutburstStates.WaitingAvoidUping;
                            }
                        }
                    }
                    break;
                case OutburstStates.WaitingAvoidHolding:
                    // The hold ends when its timer runs out or the button for the recorded side is
                    // released. Either way, the matching rise clip plays with a 0.5 s limit.
                    if (player.m_dMyControlePlayerData.m_TimeWaitingTime.IsTimeEnd() || 
                        ((player.m_dMyControlePlayerData.isVoidLeft && !InputPool.buttonAvoidLeftIsTouching) || 
                        (!player.m_dMyControlePlayerData.isVoidLeft && !InputPool.buttonAvoidRightIsTouching)))
                    {
                        if (player.m_dMyControlePlayerData.isVoidLeft)
                        {
                            player.m_dMyControlePlayerData.m_TimeWaitingTime.ResetPeriodTime(0.5f);
                            player.m_dMyControlePlayerData.controlPlayer.animationCtrl.PlayAnimation(1, 0.05f,
                                animation_type.Player_Dodge_Left_Uping);
                            player.m_dMyControlePlayerData.currentOutburstStates = OutburstStates.WaitingAvoidUping;
                        }
                        else
                        {
                            player.m_dMyControlePlayerData.m_TimeWaitingTime.ResetPeriodTime(0.5f);
                            player.m_dMyControlePlayerData.controlPlayer.animationCtrl.PlayAnimation(1, 0.05f,
                                animation_type.Player_Dodge_Right_Uping);
                            player.m_dMyControlePlayerData.currentOutburstStates = OutburstStates.WaitingAvoidUping;
                        }
                    }
                    break;
                case OutburstStates.WaitingAvoidUping:
                    // Once the rise clip is half done or its timer expires, the dodge is over and
                    // the state idles until the next begin prompt.
                    if (player.m_dMyControlePlayerData.controlPlayer.animationCtrl.IsAnimationFinish(0.5f) ||
                        player.m_dMyControlePlayerData.m_TimeWaitingTime.IsTimeEnd())
                    {
                        player.m_dMyControlePlayerData.currentOutburstStates = OutburstStates.ResetCurrentOutburstAttack;
                    }
                    break;
                // Nothing happens here; only an Attackint_OutburstBeginPrompt message moves the
                // state on.
                case OutburstStates.ResetCurrentOutburstAttack: //充电完成、triger接收完成准备攻击的时刻
                    break;
                case OutburstStates.WaitingFingerTouch:
                    // While waiting, a non-stance clip that is 95% played is swapped back to the
                    // stance, so the player returns to the stance between strikes.
                    if (player.m_dMyControlePlayerData.controlPlayer.animationCtrl.GetCurrentAnimationType() != animation_type.Move_Stance
                        && player.m_dMyControlePlayerData.controlPlayer.animationCtrl.IsAnimationFinish(0.95f))
                    {
                        player.m_dMyControlePlayerData.controlPlayer.animationCtrl.PlayAnimation(1, 1, animation_type.Move_Stance);
                    }

                    if (player.m_dMyControlePlayerData.CanReactOutburst)
                    {
                        // Input counts only while a prompt is open. A middle prompt needs a
                        // touch-fighting click, and any other direction needs a swipe that
                        // AssistCal.IsDirectionCorrect matches against the prompted direction.
                        if ((player.m_dMyControlePlayerData.currentAttackDir == TouchFightingDir.middle
                            && InputPool.buttonTouchFightingIsClicked) || (player.m_dMyControlePlayerData.currentAttackDir != TouchFightingDir.middle
                            && InputPool.HasSwipeDirection
                            && AssistCal.IsDirectionCorrect(player.m_dMyControlePlayerData.currentAttackDir, InputPool.SwipeDirection)))
                        {

                            // The flag is cleared and the prompt hidden first, so one prompt
                            // yields one strike even if input keeps arriving.
                            player.m_dMyControlePlayerData.CanReactOutburst = false;
                            UI_Manage.GetInstance().uiFightingCreator.SetCurrentTouchFightingEnable(ShowFightingTuCi.Hide);
                            player.m_dMyControlePlayerData.currentAnimationType = player.m_dMyControlePlayerData.controlPlayer.m_player.GetSwipeAnimation(player.m_dMyControlePlayerData.currentAttackDir);
                            player.m_dMyControlePlayerData.controlPlayer.animationCtrl.PlayAnimation(2.5f, player.m_dMyControlePlayerData.currentAnimationType);

                            // The effect's start and end frames come from the config keyed by the
                            // animation type's name, read as a normal-attack config. The sword-hit
                            // shader effect then runs for the time the player computes for the
                            // sword effect.
                            AnimationParaBase animationConfig = AnimationManager.animationList[player.m_dMyControlePlayerData.currentAnimationType.ToString()];
                            player.m_dMyControlePlayerData.controlPlayer.playerEffectCtrl.OnSwordEffects(player.m_dMyControlePlayerData.controlPlayer.animationCtrl.GetAnimationClip(player.m_dMyControlePlayerData.currentAnimationType), (animationConfig as AnimationParaNormalAttack).playerEffectStartFrame, (animationConfig as AnimationParaNormalAttack).playerAttackEndFrame, false);
                            float effectTime = player.GetSwordEffectRealTime();
                            PlayerShaderEffectsCtrl.GetInstance().TurnOnMySwordHitEffect(effectTime, player.m_dMyControlePlayerData.currentAttackDir);



                            // The strike is recorded as a prompted (not overtime) attack in the
                            // given direction before the AI player is told to get ready.
                            player.m_dMyControlePlayerData.m_dOvertimePara.isOvertimeAttack = false;
                            player.m_dMyControlePlayerData.m_dOvertimePara.currentAttackDir = player.m_dMyControlePlayerData.currentAttackDir;
                            MessageDispatcher.GetInstance().DispatchMsg(player.ID(), GamePlayingCtrl.GetInstance().AIPlayer.m_player.ID(), FSMMessageType.Attacking_ReadyToAttack);
                            player.m_dMyControlePlayerData.currentOutburstStates = OutburstStates.PlayingAttakAni_BeforeHurt;
                            // hasPlayAudio is reset so the impact sound in the next phase plays
                            // only once. The shout differs for middle and directional strikes.
                            player.m_dMyControlePlayerData.hasPlayAudio = false;

                            if (player.m_dMyControlePlayerData.currentAttackDir == TouchFightingDir.middle)
                            {
                                AudioController.GetInstance().PlaySound(AudioName.SFX_shout1_attack);
                            }

                            else
                            {
                                AudioController.GetInstance().PlaySound(AudioName.SFX_shout2_attack);
                            }
                        }
                    }
                    break;
                case OutburstStates.PlayingAttakAni_BeforeHurt:
                    // Both checks use the same 40% mark, so the impact sound, the hurt message to
                    // the AI player and the slow-down all happen on the same frame.
                    if (!player.m_dMyControlePlayerData.hasPlayAudio && player.m_dMyControlePlayerData.controlPlayer.animationCtrl.IsAnimationFinish(0.4f))
                    {
                        player.m_dMyControlePlayerData.hasPlayAudio = true;

                        if (player.m_dMyControlePlayerData.currentAttackDir == TouchFightingDir.middle)
                        {
                            AudioController.GetInstance().PlaySound(AudioName.SFX_stab);
                        }

                        else
                        {
                            AudioController.GetInstance().PlaySound(AudioName.SFX_chop_light, 0.6f);
                        }
                    }
                    if (player.m_dMyControlePlayerData.controlPlayer.animationCtrl.IsAnimationFinish(0.4f))
                    {
                        MessageDispatcher.GetInstance().DispatchMsg(player.ID(), GamePlayingCtrl.GetInstance().AIPlayer.m_player.ID(), FSMMessageType.Attacking_HurtTime);
                        player.m_dMyControlePlayerData.currentOutburstStates = OutburstStates.PlayingAttakAni_AfterHurt_IsSlowing;
                        // Speed drops to a quarter after the hit and is multiplied back by 4 at
                        // 60%. For example, 2.5 becomes 0.625 and then 2.5 again.
                        player.m_dMyControlePlayerData.controlPlayer.animationCtrl.SetCurrentAnimationSpeed(player.m_dMyControlePlayerData.controlPlayer.animationCtrl.GetCurrentAnimationSpeed() / 4f);
                    }

                    break;
                case OutburstStates.PlayingAttakAni_AfterHurt_IsSlowing:
                    if (player.m_dMyControlePlayerData.controlPlayer.animationCtrl.IsAnimationFinish(0.6f))
                    {
                        player.m_dMyControlePlayerData.currentOutburstStates = OutburstStates.PlayingAttakAni_AfterHurt_AfterSlowing;
                        player.m_dMyControlePlayerData.controlPlayer.animationCtrl.SetCurrentAnimationSpeed(player.m_dMyControlePlayerData.controlPlayer.animationCtrl.GetCurrentAnimationSpeed() * 4f);
                    }
                    break;
                case OutburstStates.PlayingAttakAni_AfterHurt_AfterSlowing:
                    // At 80% of the clip the strike counts as done. The state returns to waiting
                    // for the next prompt, and buffered input is cleared so it cannot trigger the
                    // next strike.
                    if (player.m_dMyControlePlayerData.controlPlayer.animationCtrl.IsAnimationFinish(0.8f))
                    {
                        player.m_dMyControlePlayerData.currentOutburstStates = OutburstStates.ResetCurrentOutburstAttack; //to waiting state  to replay attack animation
                        InputPool.ClearPool();
                    }
                    break;
                case OutburstStates.FinishOutburst:
                    // The finish step tells the player itself to switch to attacking and tells the
                    // AI player the outburst is over. The sub-step is not changed here.
                    MessageDispatcher.GetInstance().DispatchMsg(player.ID(), player.ID(), FSMMessageType.GameFightingAttack);
                    MessageDispatcher.GetInstance().DispatchMsg(player.ID(), GamePlayingCtrl.GetInstance().AIPlayer.m_player.ID(), FSMMessageType.Attackint_OutburstAttackFinsh);
                    break;

            }

        }
        public override void Exit(MyControlPlayer player)
        {
            // Leaving the state always hides any open prompt and clears buffered input, whatever
            // sub-step it was in.
            UI_Manage.GetInstance().uiFightingCreator.SetCurrentTouchFightingEnable(ShowFightingTuCi.Hide);
            InputPool.ClearPool();
        }
        public override bool OnMessage(MyControlPlayer player, Telegram telegram)
        {
            // Every case breaks to the final return false; only the path for an exhausted sequence
            // returns true.
            switch (telegram.msg)
            {
                case FSMMessageType.Attackint_OutburstAttackFinsh:
                    // An outburst-finished message from elsewhere also sends GameFightingAttack to
                    // the player itself.
                    MessageDispatcher.GetInstance().DispatchMsg(player.ID(), player.ID(), FSMMessageType.GameFightingAttack);
                    break;
                case FSMMessageType.Attackint_OutburstBeginPrompt:

                    // Opens the input window, then reads the next step. For example, with a
                    // sequence of count 3, prompts read steps 0, 1 and 2 and leave outburstIndex
                    // at 3; the fourth prompt sees 3 >= 3 and finishes instead.
                    player.m_dMyControlePlayerData.CanReactOutburst = true;
                    if (player.m_dMyControlePlayerData.outburstIndex >= AnimationManager.outburstListCtrl[player.m_dMyControlePlayerData.outburstListIndex].count)
                    {
                        player.m_dMyControlePlayerData.currentOutburstStates = OutburstStates.FinishOutburst;
                        return true;
                    }
                    player.m_dMyControlePlayerData.currentAttackDir = AnimationManager.outburstListCtrl[player.m_dMyControlePlayerData.outburstListIndex].outburstList[player.m_dMyControlePlayerData.outburstIndex];

                    // A middle step shows a circle placed at the AI player's transformMiddleFront;
                    // other steps show an arrow for the prompted direction.
                    if (player.m_dMyControlePlayerData.currentAttackDir == TouchFightingDir.middle)
                    {
                        UI_Manage.GetInstance().uiFightingCreator.SetCurrentTouchFightingEnable(ShowFightingTuCi.ShowMiddleCircle);
                        UI_Manage.GetInstance().uiFightingCreator.SetCurrentTouchFightingPos(GamePlayingCtrl.GetInstance().AIPlayer.transformMiddleFront);
                    }
                    else
                    {
                        UI_Manage.GetInstance().uiFightingCreator.SetCurrentTouchFightingEnable(ShowFightingTuCi.ShowArrow, player.m_dMyControlePlayerData.currentAttackDir);
                    }
                    player.m_dMyControlePlayerData.outburstIndex++;
                    player.m_dMyControlePlayerData.currentOutburstStates = OutburstStates.WaitingFingerTouch;

                    // Input buffered before the prompt is dropped, so only a touch or swipe made
                    // after it can answer.
                    InputPool.ClearPool();
                    break;
                case FSMMessageType.Attackint_OutburstEndPrompt:
                    // The end prompt closes the window: an unanswered step is used up and its
                    // prompt hidden. The sub-step stays WaitingFingerTouch until the next begin
                    // prompt.
                    player.m_dMyControlePlayerData.CanReactOutburst = false;
                    UI_Manage.GetInstance().uiFightingCreator.SetCurrentTouchFightingEnable(ShowFightingTuCi.Hide);
                    break;


            }
            return false;
        }
    }
}
