/*
 * Holds a dead AI player. Entering, updating and leaving do nothing; the state only reacts when
 * told the death animation may play, and then picks one of two death animations at random.
 */
using UnityEngine;

namespace CommonGameFightingDie
{
    class GameFightingDie : State<MyPlayerBase>
    {
        private static GameFightingDie instance;

        private GameFightingDie() { }
        public static GameFightingDie GetInstance()
        {
            if (instance == null)
            {
                instance = new GameFightingDie();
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
                case FSMMessageType.Finish_PlayDieAnimation:
                    // Each branch is chosen about half the time. The fall sound is delayed 1.2 s
                    // after Death_Fall at 0.95 speed, and 1.3 s after Death at 0.85 speed.
                    if (MyRange.GetRandomFloat(0f, 1f) < 0.5f)
                    {
                        player.m_Player.animationCtrl.PlayAnimation(0.95f, animation_type.Death_Fall);
                        AudioController.GetInstance().PlaySoundDelay(AudioName.SFX_fell, 1.2f);
                    }
                    else
                    {
                        player.m_Player.animationCtrl.PlayAnimation(0.85f, animation_type.Death);
                        AudioController.GetInstance().PlaySoundDelay(AudioName.SFX_fell, 1.3f);
                    }
                    return true;
                default:
                    return false;
            }
        }
    }
}
