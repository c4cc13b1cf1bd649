/*
 * A passive fighting state for MyPlayerBase: Enter switches to the plain Move_Stance animation,
 * nothing happens per frame, and OnMessage returns false for every telegram.
 */
using UnityEngine;

namespace CommonGameFightingGiveUp
{
    class GameFightingGiveUp : State<MyPlayerBase>
    {
        //singleton
        private static GameFightingGiveUp instance;

        private GameFightingGiveUp()
        {

        }
        /// <summary>
        /// Lazily creates the single shared instance; having no per-player fields, it can serve
        /// every player.
        /// </summary>
        public static GameFightingGiveUp GetInstance()
        {
            if (instance == null)
            {
                instance = new GameFightingGiveUp();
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
