/*
 * Drives the opponent's outburst: a slowed animation window that prompts the controlled player and
 * ends in idle, transition, dizzy or death. Enter switches the UI to the blood-only window and
 * shows a hint. Execute steps through currentGameFightingOutburstStates: Init, BeforeSlow,
 * IsSlowing, AfterSlow, FinishOutburst. canFinishOutburst gates the final dispatch: an
 * Attacking_ReadyToAttack telegram clears it and an Attacking_HurtTime telegram sets it again.
 * Every hit that is not fatal replays a hurt animation and restarts the sequence at BeforeSlow,
 * and Exit restores the fighting window.
 */
using UnityEngine;

namespace CommonGameFightingOutburst
{
    class GameFightingOutburst : State<MyPlayerBase>
    {
        //singleton
        private static GameFightingOutburst instance;

        private GameFightingOutburst()
        {

        }
        public static GameFightingOutburst GetInstance()
        {
            if (instance == null)
            {
                instance = new GameFightingOutburst();
            }

            return instance;
        }

        public override void Enter(MyPlayerBase player)
        {
            // Execute moves InitState on to PlayAni_BeforeSlow on its next call, so slowing is
            // judged from then on.
            player.m_dMyPlayerBaseData.currentGameFightingOutburstStates = GameFightingOutburstStates.InitState;
            //Canvas Active Manage
            UI_Manage.GetInstance().uiFightingCreator.ShowCurrentWindow(UIPlayingCurrentWindow.JustBloodWindow);
            UI_Manage.GetInstance().uiFightingCreator.ShowHints(HintsType.TuCi);
            // True from the start, so an outburst that is never attacked can still finish.
            player.m_dMyPlayerBaseData.canFinishOutburst = true;
        }

        public override void Execute(MyPlayerBase player)
        {
            switch (player.m_dMyPlayerBaseData.currentGameFightingOutburstStates)
            {
                case GameFightingOutburstStates.InitState:
                    {
                        player.m_dMyPlayerBaseData.currentGameFightingOutburstStates = GameFightingOutburstStates.PlayAni_BeforeSlow;
                        break;
                    }
                case GameFightingOutburstStates.PlayAni_BeforeSlow:
                    {
                        //感觉确实还可以提前一点
                        if (player.m_Player.animationCtrl.IsAnimationFinish(0.3f))
                        {
                            // The current speed is saved so IsSlowing can restore it; playback
                            // drops to one sixth, for example 1.5 becomes 0.25.
                            player.m_dMyPlayerBaseData.outburstTempSpeed = player.m_Player.animationCtrl.GetCurrentAnimationSpeed();
                            player.m_Player.animationCtrl.SetCurrentAnimationSpeed(player.m_Player.animationCtrl.GetCurrentAnimationSpeed() / 6f);
                            player.m_dMyPlayerBaseData.currentGameFightingOutburstStates = GameFightingOutburstStates.PlayAni_IsSlowing;
                            // The slow lasts ParamLoader.OutburstWaitTime, and the controlled
                            // player is told the prompt window has opened.
                            player.m_dMyPlayerBaseData.m_TimeWaitingTime.ResetPeriodTime(ParamLoader.OutburstWaitTime);
                            MessageDispatcher.GetInstance().DispatchMsg(player.ID(), GamePlayingCtrl.GetInstance().MyControlPlayer.ID(), FSMMessageType.Attackint_OutburstBeginPrompt);

                        }

                        break;
                    }
                case GameFightingOutburstStates.PlayAni_IsSlowing:
                    {
                        if (player.m_dMyPlayerBaseData.m_TimeWaitingTime.IsTimeEnd())
                        {
                            // Restores the speed saved in BeforeSlow and tells the controlled
                            // player the prompt window has closed.
                            player.m_Player.animationCtrl.SetCurrentAnimationSpeed(player.m_dMyPlayerBaseData.outburstTempSpeed);
                            player.m_dMyPlayerBaseData.currentGameFightingOutburstStates = GameFightingOutburstStates.PlayAni_AfterSlow;
                            MessageDispatcher.GetInstance().DispatchMsg(player.ID(), GamePlayingCtrl.GetInstance().MyControlPlayer.ID(), FSMMessageType.Attackint_OutburstEndPrompt);

                        }

                        break;
                    }
                case GameFightingOutburstStates.PlayAni_AfterSlow:
                    {
                        //这里面只需要等待动作完毕即可
                        if (player.m_Player.animationCtrl.IsAnimationFinish(0.95f))
                        {
                            player.m_dMyPlayerBaseData.currentGameFightingOutburstStates = GameFightingOutburstStates.FinishOutburst;
                        }
                        break;
                    }
                case GameFightingOutburstStates.FinishOutburst:
                    {
                        // canFinishOutburst is false when an attack has started but its hurt
                        // telegram has not come yet, so the state keeps waiting instead of leaving
                        // mid-attack.
                        if (player.m_Player.animationCtrl.IsAnimationFinish(0.9f))
                        {
                            if (player.m_dMyPlayerBaseData.canFinishOutburst)
                            {
                                // Tells the controlled player the outburst is over, then returns
                                // this player to idle.
                                MessageDispatcher.GetInstance().DispatchMsg(player.ID(), GamePlayingCtrl.GetInstance().MyControlPlayer.ID(), FSMMessageType.Attackint_OutburstAttackFinsh);

                                MessageDispatcher.GetInstance().DispatchMsg(player.ID(), player.ID(), FSMMessageType.GameFightingIdle);
                            }
                        }
                        break;
                    }

                default: break;
            }
        }

        public override void Exit(MyPlayerBase player)
        {
            //Canvas Active Manage
            UI_Manage.GetInstance().uiFightingCreator.ShowCurrentWindow(UIPlayingCurrentWindow.FightingWindow);
        }

        public override bool OnMessage(MyPlayerBase player, Telegram telegram)
        {
            switch (telegram.msg)
            {
                case FSMMessageType.Attacking_ReadyToAttack:
                    {
                        // An incoming attack holds back FinishOutburst until its hurt telegram
                        // arrives.
                        player.m_dMyPlayerBaseData.canFinishOutburst = false;
                        break;
                    }
                case FSMMessageType.Attacking_HurtTime:
                    {
                        //混一些声音在这里面
                        float tempAudio = MyRange.GetRandomFloat(0f, 1f);
                        if (tempAudio < 0.3f)
                            AudioController.GetInstance().PlaySound(AudioName.SFX_enemyShout1_beAttacked);
                        else
                            AudioController.GetInstance().PlaySound(AudioName.SFX_enemyShout2_beAttacked);

                        player.m_dMyPlayerBaseData.canFinishOutburst = true;
                        // Damage is MyPlayer's OutburstHurt value, not the normal hurt value.
                        SubBloodState tempState = player.SubBloodIsDie(GamePlayingCtrl.GetInstance().MyPlayer.m_player.GetMyHurtBlood(MyHurtType.OutburstHurt), false);
                        switch (tempState)
                        {
                            case SubBloodState.Die:
                                {
                                    // A fatal hit always uses the overtime, Down-direction hurt
                                    // animation and reports death to the game control entity.
                                    player.m_Player.animationCtrl.PlayAnimationEnforce(1f, player.GetBeHurtAnimaition(true, FingerGestures.SwipeDirection.Down));
                                    MessageDispatcher.GetInstance().DispatchMsg(player.ID(), GamePlayingCtrl.GetInstance().m_dGPCEntity.ID(), FSMMessageType.GameFightingDie);
                                    return true;
                                }
                            case SubBloodState.Transition:
                                {
                                    player.m_Player.animationCtrl.PlayAnimationEnforce(1f, player.GetBeHurtAnimaition(GamePlayingCtrl.GetInstance().MyControlPlayer.m_dMyControlePlayerData.m_dOvertimePara.isOvertimeAttack, GamePlayingCtrl.GetInstance().MyControlPlayer.m_dMyControlePlayerData.m_dOvertimePara.currentAttackDir));
                                    // The transition hit resets the sub-state and sends the player
                                    // to the transition state.
                                    player.m_dMyPlayerBaseData.currentGameFightingOutburstStates = GameFightingOutburstStates.PlayAni_BeforeSlow;

                                    MessageDispatcher.GetInstance().DispatchMsg(player.ID(), player.ID(), FSMMessageType.GameFightingTransition);
                                    return true;
                                }
                            default:
                                {
                                    // Other hits restart the sequence at BeforeSlow, so each hit
                                    // opens a new slowed window once its hurt animation nears its
                                    // end.
                                    player.m_dMyPlayerBaseData.currentGameFightingOutburstStates = GameFightingOutburstStates.PlayAni_BeforeSlow;
                                    //还是要判断 overtimeAttack
                                    player.m_Player.animationCtrl.PlayAnimationEnforce(1f, player.GetBeHurtAnimaition(GamePlayingCtrl.GetInstance().MyControlPlayer.m_dMyControlePlayerData.m_dOvertimePara.isOvertimeAttack, GamePlayingCtrl.GetInstance().MyControlPlayer.m_dMyControlePlayerData.m_dOvertimePara.currentAttackDir));
                                    return true;
                                }
                        }
                    }
                case FSMMessageType.Attackint_OutburstAttackFinsh:
                    {
                        // The outburst-finish telegram starts the dizzy intro at 1.5 speed and
                        // moves the player into GameFightingDizzy, yet it falls through to return
                        // false.
                        player.m_Player.animationCtrl.PlayAnimation(1.5f, animation_type.React_Dizzy_Start);
                        MessageDispatcher.GetInstance().DispatchMsg(player.ID(), player.ID(), FSMMessageType.GameFightingDizzy);
                        break;
                    }
                default: break;
            }
            return false;
        }
    }
}
