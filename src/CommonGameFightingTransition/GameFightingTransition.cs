/*
 * Sequences an AI fighter's scripted transition by passing messages to and from the controlled
 * player. This side waits on its own animation and then signals the controlled player, and
 * incoming messages move the sub-state on. Enter marks the transition as done in the fighter's
 * properties and sets ShouldAvoidTaunt. Execute polls animation progress in the sub-states that
 * wait on something, and the transition ends with a GameFightingIdle message to itself. Exit
 * clears the input pool.
 */
using CommonData;
using UnityEngine;

namespace CommonGameFightingTransition
{
    internal class GameFightingTransition : State<MyPlayerBase>
    {
        private static GameFightingTransition instance;
        private GameFightingTransition() { }
        public static GameFightingTransition GetInstance()
        {
            if (instance == null)
            {
                instance = new GameFightingTransition();
            }
            return instance;
        }

        public override void Enter(MyPlayerBase player)
        {
            player.m_dMyPlayerBaseData.currentTransitionState = GameFightingTransitionStates.WaitAniFinish;

            // Resets m_dTimeRegulator1 so that its IsTimeEnd check in WaitAniFinish starts fresh.
            player.m_dMyPlayerBaseData.m_dTimeRegulator1.ResetPeriodTime(-1f);
            MessageDispatcher.GetInstance().DispatchMsg(player.ID(), GamePlayingCtrl.GetInstance().MyControlPlayer.ID(), FSMMessageType.GameFightingTransition);
            player.m_dMyPlayerBaseData.m_dPlayerProperties.HasTransition = true;

            player.m_dMyPlayerBaseData.ShouldAvoidTaunt = true;
        }
        public override void Execute(MyPlayerBase player)
        {
            switch (player.m_dMyPlayerBaseData.currentTransitionState)
            {
                case GameFightingTransitionStates.WaitAniFinish:
                    {
                        // Leaves WaitAniFinish at 0.5 of the current animation or when the timer
                        // ends, whichever comes first, and sends Transition_Init to the controlled
                        // player.
                        if (player.m_Player.animationCtrl.IsAnimationFinish(0.5f)|| player.m_dMyPlayerBaseData.m_dTimeRegulator1.IsTimeEnd())
                        {
                            player.m_dMyPlayerBaseData.currentTransitionState = GameFightingTransitionStates.InitState;
                            MessageDispatcher.GetInstance().DispatchMsg(player.ID(), GamePlayingCtrl.GetInstance().MyControlPlayer.ID(), FSMMessageType.Transition_Init);
                        }
                    }
                    break;
                // InitState, ResetPos, PlayerMoveToFightingPos and TouchedGiveUpTransition do
                // nothing per frame; they wait for OnMessage to set the next sub-state.
                case GameFightingTransitionStates.InitState:
                    {

                    }
                    break;
                case GameFightingTransitionStates.ResetPos:
                    break;
                case GameFightingTransitionStates.PlayTransitionState:
                    {
                        // Once the animation reaches 0.6, the controlled player is told to move
                        // with Transition_PlayerMove.
                        if (player.m_Player.animationCtrl.IsAnimationFinish(0.6f))
                        {
                            player.m_dMyPlayerBaseData.currentTransitionState = GameFightingTransitionStates.PlayerMoveToFightingPos;
                            MessageDispatcher.GetInstance().DispatchMsg(player.ID(), GamePlayingCtrl.GetInstance().MyControlPlayer.ID(), FSMMessageType.Transition_PlayerMove);
                        }
                    }
                    break;
                case GameFightingTransitionStates.PlayerMoveToFightingPos:
                    break;
                case GameFightingTransitionStates.WaitingFinish:
                    {
                        // Near the end of the animation (0.95), the controlled player gets
                        // Transition_Finished and this fighter sends itself GameFightingIdle.
                        if (player.m_Player.animationCtrl.IsAnimationFinish(0.95f))
                        {
                            MessageDispatcher.GetInstance().DispatchMsg(player.ID(), GamePlayingCtrl.GetInstance().MyControlPlayer.ID(), FSMMessageType.Transition_Finished);
                            MessageDispatcher.GetInstance().DispatchMsg(player.ID(), player.ID(), FSMMessageType.GameFightingIdle);
                        }
                    }
                    break;
                case GameFightingTransitionStates.TouchedGiveUpTransition:
                    break;
            }
        }
        public override void Exit(MyPlayerBase player)
        {
            // Empties InputPool whenever the transition state is left.
            InputPool.ClearPool();
        }
        public override bool OnMessage(MyPlayerBase player, Telegram telegram)
        {
            switch (telegram.msg)
            {
                case FSMMessageType.Transition_ReadPlayAni:
                    {
                        AudioController.GetInstance().PlaySound(AudioName.SFX_shout2_beAttacked);
                        // Starts the transition animation with its sounds, one of them delayed by
                        // 3.4 seconds, and hands progress to PlayTransitionState.
                        player.m_Player.animationCtrl.PlayAnimationEnforce(1f, animation_type.Transition_01);
                        AudioController.GetInstance().PlaySoundDelay(AudioName.SFX_knock_armor, 3.4f);
                        player.m_dMyPlayerBaseData.currentTransitionState = GameFightingTransitionStates.PlayTransitionState;
                        
                    }
                    return true;
                case FSMMessageType.Transition_WaitingFinish:
                    {
                        player.m_dMyPlayerBaseData.currentTransitionState = GameFightingTransitionStates.WaitingFinish;

                    }
                    // Only Transition_ReadPlayAni returns true. The WaitingFinish, GiveUp and
                    // Finished cases act, then break and fall through to return false.
                    break;
                case FSMMessageType.Transition_GiveUp:
                    {
                        player.m_dMyPlayerBaseData.currentTransitionState = GameFightingTransitionStates.TouchedGiveUpTransition;
                    }
                    break;
                case FSMMessageType.Transition_Finished:
                    {
                        // A Transition_Finished message arriving here also sends this fighter to
                        // idle, the same end as the WaitingFinish step.
                        MessageDispatcher.GetInstance().DispatchMsg(player.ID(), player.ID(), FSMMessageType.GameFightingIdle);
                    }
                    break;
            }
            return false;
        }
    }
}
