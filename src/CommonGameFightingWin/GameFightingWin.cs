/*
 * Holds an AI fighter in a victory state. After the attack in progress reaches 0.9, it switches to
 * the stance animation and waits until a Finish_PlayWinAnimation message starts the Attack_Super
 * animation.
 */
using CommonData;
using UnityEngine;

namespace CommonGameFightingWin
{
    class GameFightingWin : State<MyPlayerBase>
    {
        /// <summary>
        /// Single shared instance; the sub-state is kept in currentGameFightingWinStates on the
        /// player data.
        /// </summary>
        private static GameFightingWin instance;
        private GameFightingWin() { }
        public static GameFightingWin GetInstance()
        {
            if (instance == null)
            {
                instance = new GameFightingWin();
            }
            return instance;
        }
        public override void Enter(MyPlayerBase player)
        {
            player.m_dMyPlayerBaseData.currentGameFightingWinStates = GameFightingWinStates.WaitingAttackFinish;
        }
        public override void Execute(MyPlayerBase player)
        {
            switch (player.m_dMyPlayerBaseData.currentGameFightingWinStates)
            {
                case GameFightingWinStates.WaitingAttackFinish:
                    {
                        if (player.m_Player.animationCtrl.IsAnimationFinish(0.9f))
                        {
                            player.m_Player.animationCtrl.PlayAnimation(1f, animation_type.Move_Stance);
                            player.m_dMyPlayerBaseData.currentGameFightingWinStates = GameFightingWinStates.Waiting;
                        }
                    }
                    break;
                // Waiting and PlayingWinAnimation have no per-frame work; only the message handler
                // moves the state out of Waiting.
                case GameFightingWinStates.Waiting:
                    break;
                case GameFightingWinStates.PlayingWinAnimation:
                    break;

            }
        }
        public override void Exit(MyPlayerBase player)
        {

        }
        public override bool OnMessage(MyPlayerBase player, Telegram telegram)
        {
            switch (telegram.msg)
            {
                case FSMMessageType.Finish_PlayWinAnimation:
                    {
                        // Starts the win animation and returns true; every other message returns
                        // false.
                        player.m_Player.animationCtrl.PlayAnimation(1f, animation_type.Attack_Super);
                        player.m_dMyPlayerBaseData.currentGameFightingWinStates = GameFightingWinStates.PlayingWinAnimation;
                    }
                    return true;
            }
            return false;
        }
    }
}
