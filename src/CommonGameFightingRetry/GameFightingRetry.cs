/*
 * A passive fighting state for MyPlayerBase: Enter switches to the plain Move_Stance animation,
 * nothing happens per frame, and OnMessage returns false for every telegram.
 */
using UnityEngine;

namespace CommonGameFightingRetry
{
    class GameFightingRetry : State<MyPlayerBase>
    {
        //singleton
        private static GameFightingRetry instance;

        private GameFightingRetry()
        {

        }
        /// <summary>
        /// Lazily creates the single shared instance; with no per-player fields, it can serve every
        /// player.
        /// </summary>
        public static GameFightingRetry GetInstance()
        {
            if (instance == null)
            {
                instance = new GameFightingRetry();
            }

            return instance;
        }

        public override void Enter(MyPlayerBase player)
        {
            player.m_Player.animationCtrl.PlayAnimation(1f, animation_type.Move_Stance);
        }

        public override void Execute(MyPlayerBase player)
        {
        }

        public override void Exit(MyPlayerBase player)
        {
        }

        public override bool OnMessage(MyPlayerBase player, Telegram telegram)
        {
            return false;
        }
    }


}
