/*
 * A state with no enter, exit or per-frame work; its only behaviour is in OnMessage.
 * MustKill_BeHurtReact plays React_Big_Down and reports the telegram handled, and every other
 * telegram returns false so it stays unhandled.
 */
using UnityEngine;

namespace CommonGameFightingMustKill
{
    class GameFightingMustKill : State<MyPlayerBase>
    {
        //singleton
        private static GameFightingMustKill instance;

        private GameFightingMustKill()
        {

        }
        public static GameFightingMustKill GetInstance()
        {
            if (instance == null)
            {
                instance = new GameFightingMustKill();
            }

            return instance;
        }

        public override void Enter(MyPlayerBase player)
        {
        }

        public override void Execute(MyPlayerBase player)
        {
        }

        public override void Exit(MyPlayerBase player)
        {
        }

        public override bool OnMessage(MyPlayerBase player, Telegram telegram)
        {
            switch (telegram.msg)
            {
                case FSMMessageType.MustKill_BeHurtReact:
                    {
                        // Uses plain PlayAnimation, not the Enforce variant used for hurt
                        // reactions in the other states.
                        player.m_Player.animationCtrl.PlayAnimation(1f, animation_type.React_Big_Down);
                        return true;
                    }
                default: break;
            }
            return false;
        }
    }


}
