/*
 * Runs an AI fighter through a sword-grind standoff whose outcome arrives as messages. Enter swaps
 * the UI to the blood-only window with the KuSuDian hint, and Execute starts the grind animation;
 * after that, the winning and losing messages set the sub-state and the animation position. If the
 * boss wins, its hits are replayed from the SwordGrind_BossWin frame data, each sending
 * Attacking_HurtTime to the controlled player, before the fighter returns to idle. If the player
 * wins, the fighter plays a dizzy start and sends itself to the dizzy state. Exit restores the
 * fighting window.
 */
using CommonData;
using UnityEngine;

namespace CommonGameFightingStalemate
{
    internal class GameFightingStalemate : State<MyPlayerBase>
    {
        /// <summary>
        /// Single shared instance; progress is held in currentStalemateStates on the player data.
        /// </summary>
        private static GameFightingStalemate instance;
        private GameFightingStalemate() { }
        public static GameFightingStalemate GetInstance()
        {
            if (instance == null)
            {
                instance = new GameFightingStalemate();
            }
            return instance;
        }

        public override void Enter(MyPlayerBase player)
        {
            UI_Manage.GetInstance().uiFightingCreator.ShowCurrentWindow(UIPlayingCurrentWindow.JustBloodWindow);
            UI_Manage.GetInstance().uiFightingCreator.SetHintsActive(HintsType.KuSuDian, true);

            player.m_dMyPlayerBaseData.currentStalemateStates = StalemateStates.InitState;
        }
        public override void Execute(MyPlayerBase player)
        {
            switch (player.m_dMyPlayerBaseData.currentStalemateStates)
            {
                case StalemateStates.InitState:
                    player.m_Player.animationCtrl.PlayAnimationEnforce(1f, animation_type.SwordGrind_BossWinning);
                    player.m_dMyPlayerBaseData.m_TimeWaitingTime.ResetPeriodTime(0.1f);
                    player.m_dMyPlayerBaseData.currentStalemateStates = StalemateStates.WaitingPlayInitAni;
                    break;
                // These sub-states do no per-frame work; only OnMessage moves the standoff on from
                // them.
                case StalemateStates.WaitingPlayInitAni:
                    break;
                case StalemateStates.BossWinning:
                    break;
                case StalemateStates.PlayerWinning:
                    break;
                case StalemateStates.SetHurtPara:
                    {
                        // The same hit walk as the special attack state. The index starts at -1
                        // from the Stalemate_BossWin handler, and once it reaches attackSum the
                        // boss has landed every hit.
                        player.m_dMyPlayerBaseData.specialAttackIndexActive++;
                        if (player.m_dMyPlayerBaseData.specialAttackIndexActive >= player.m_dMyPlayerBaseData.specialAttack.attackSum)
                        {
                            player.m_dMyPlayerBaseData.currentStalemateStates = StalemateStates.BossWinAfterHurt;
                            return;
                        }
                        // Only the hurt point is needed here. Example: a frame span of 120 and a
                        // hurt frame of 30 give 30 / 120 = 0.25.
                        float totalTime = player.m_dMyPlayerBaseData.specialAttack.animationEndFrame - player.m_dMyPlayerBaseData.specialAttack.animationStartFrame;
                        player.m_dMyPlayerBaseData.specialAttackHurtTime = player.m_dMyPlayerBaseData.specialAttack.attackList[player.m_dMyPlayerBaseData.specialAttackIndexActive].BeHurtFrame / totalTime;

                        player.m_dMyPlayerBaseData.currentStalemateStates = StalemateStates.BossWinBeforeHurt;
                    }
                    break;
                case StalemateStates.BossWinBeforeHurt:
                    {
                        // At each hurt point the controlled player gets Attacking_HurtTime with no
                        // extra info, and the state loops back to SetHurtPara for the next hit.
                        if (player.m_Player.animationCtrl.IsAnimationFinish(player.m_dMyPlayerBaseData.specialAttackHurtTime))
                        {
                            player.m_dMyPlayerBaseData.currentStalemateStates = StalemateStates.SetHurtPara;
                            MessageDispatcher.GetInstance().DispatchMsg(player.ID(), GamePlayingCtrl.GetInstance().MyControlPlayer.ID(), FSMMessageType.Attacking_HurtTime);
                        }
                    }
                    break;
                case StalemateStates.BossWinAfterHurt:
                    {
                        // After the last hit, waits for 0.8 of the win animation and then sends
                        // GameFightingIdle to this fighter's own FSM.
                        if (player.m_Player.animationCtrl.IsAnimationFinish(0.8f))
                        {
                            MessageDispatcher.GetInstance().DispatchMsg(player.ID(), player.ID(), FSMMessageType.GameFightingIdle);
                        }
                    }
                    break;
                case StalemateStates.PlayerWin:
                    {
                        // The same wait for the dizzy start animation, followed by a
                        // GameFightingDizzy message to itself.
                        if (player.m_Player.animationCtrl.IsAnimationFinish(0.8f))
                        {
                            MessageDispatcher.GetInstance().DispatchMsg(player.ID(), player.ID(), FSMMessageType.GameFightingDizzy);
                        }
                    }
                    break;
            }

        }

        public override void Exit(MyPlayerBase player)
        {
            // Reverses Enter's UI changes.
            UI_Manage.GetInstance().uiFightingCreator.SetHintsActive(HintsType.KuSuDian, false);
            UI_Manage.GetInstance().uiFightingCreator.ShowCurrentWindow(UIPlayingCurrentWindow.FightingWindow);
            
            
        }
        public override bool OnMessage(MyPlayerBase player, Telegram telegram)
        {
            switch (telegram.msg)
            {
                case FSMMessageType.Stalemate_BossWin:
                    UI_Manage.GetInstance().uiFightingCreator.SetHintsActive(HintsType.KuSuDian, false);
                    // Sets up the hit replay. Index -1 and the SwordGrind_BossWin frame data are
                    // in place before the next Execute runs SetHurtPara.
                    player.m_dMyPlayerBaseData.currentStalemateStates = StalemateStates.SetHurtPara;
                    player.m_Player.animationCtrl.PlayAnimationEnforce(1f, animation_type.SwordGrind_BossWin);
                    player.m_dMyPlayerBaseData.specialAttackIndexActive = -1;
                    player.m_dMyPlayerBaseData.specialAttack = (AnimationParaSpecialAttack)AnimationManager.animationList["SwordGrind_BossWin"];
                    return true;
                case FSMMessageType.Stalemate_BossWinning:
                    player.m_dMyPlayerBaseData.currentStalemateStates = StalemateStates.BossWinning;
                    
                    // extraInfo must box a float, or the unboxing cast throws
                    // InvalidCastException. It is passed to PlayAnimation together with the
                    // leading side's grind animation.
                    player.m_Player.animationCtrl.PlayAnimation(1f, (float)telegram.extraInfo, animation_type.SwordGrind_BossWinning);
                    return true;
                case FSMMessageType.Stalemate_PlayerWin:
                    UI_Manage.GetInstance().uiFightingCreator.SetHintsActive(HintsType.KuSuDian, false);
                    player.m_dMyPlayerBaseData.currentStalemateStates = StalemateStates.PlayerWin;

                    player.m_Player.animationCtrl.PlayAnimationEnforce(1f,animation_type.React_Dizzy_Start);
                    return true;
                case FSMMessageType.Stalemate_PlayerWinning:
                    player.m_dMyPlayerBaseData.currentStalemateStates = StalemateStates.PlayerWinning;
                    player.m_Player.animationCtrl.PlayAnimation(1f, (float)telegram.extraInfo, animation_type.SwordGrind_PlayerWinning);
                    return true;
                case FSMMessageType.Attacking_ReadyToAttack:
                    {
                        // An attack input after the player has won skips the rest of the dizzy
                        // start and sends GameFightingDizzy at once. In any other sub-state the
                        // message is consumed without effect.
                        if (player.m_dMyPlayerBaseData.currentStalemateStates == StalemateStates.PlayerWin)
                        {
                            MessageDispatcher.GetInstance().DispatchMsg(player.ID(), player.ID(), FSMMessageType.GameFightingDizzy);
                        }
                               
                    }
                    return true;               
            }
            return false;
        }
    }
}
