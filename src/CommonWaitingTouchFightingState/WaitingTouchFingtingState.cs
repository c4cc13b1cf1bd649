/*
 * Drives a MyPlayerBase through the waiting phase before a fight, keeping the sub-step in
 * currentWaitingTouchStates on the player's data rather than on the shared singleton. Messages
 * from the game controller move that sub-step: they place the character at the fighting spot, walk
 * it in from the start spot, or park it idle until the battle is clicked. Execute acts only during
 * WalkToDes, where it reports arrival to the game controller's entity and moves on to ArriveDes.
 */
using UnityEngine;

namespace CommonWaitingTouchFightingState
{
    class WaitingTouchFingtingState : State<MyPlayerBase>
    {
        private static WaitingTouchFingtingState instance;
            private WaitingTouchFingtingState() { }
        public static WaitingTouchFingtingState GetInstance()
            {
            if (instance == null)
            {
                instance = new WaitingTouchFingtingState();
            }
            return instance;
        }


        //几种状态的切换
        public override void Enter(MyPlayerBase player)
        {
            // Entering snaps the character to the fighting position and resets the sub-step to
            // InitWaiting, so a walk left over from an earlier visit is not picked up again.
            player.m_Player.SetPosition(GameRegionPos.AIFightingPos);
            player.m_dMyPlayerBaseData.currentAniType = animation_type.Move_Stance;


            player.m_Player.animationCtrl.PlayAnimation(1, player.m_dMyPlayerBaseData.currentAniType);
            player.m_dMyPlayerBaseData.currentWaitingTouchStates = WaitingTouchStates.InitWaiting;
        }
        public override void Execute(MyPlayerBase player)
        {
            switch (player.m_dMyPlayerBaseData.currentWaitingTouchStates)
            {
                case WaitingTouchStates.InitWaiting:
                    break;
                case WaitingTouchStates.WalkToDes:
                    // Arrival is detected when the run mode reads Idle again after PlayWalkAni set
                    // it to Arrive. The stance replays and the sub-step moves to ArriveDes, so the
                    // arrival message is sent only once.
                    if (player.m_Player.GetCurrentRunMode() == run_mode.Idle)
                    {
                        player.m_Player.animationCtrl.PlayAnimation(1.2f, animation_type.Move_Stance);


                        MessageDispatcher.GetInstance().DispatchMsg(player.ID(), GamePlayingCtrl.GetInstance().m_dGPCEntity.ID(), FSMMessageType.WaitingTouchFightingState_ArriveDes);
                        player.m_dMyPlayerBaseData.currentWaitingTouchStates = WaitingTouchStates.ArriveDes;
                    }
                    break;
                case WaitingTouchStates.ArriveDes:
                    break;
                case WaitingTouchStates.WaitingOppWalk:
                    break;
                case WaitingTouchStates.WaitingClickBattle:
                    break;
            }
        }
        public override void Exit(MyPlayerBase player) { }
        public override bool OnMessage(MyPlayerBase player, Telegram telegram)
        {
            switch (telegram.msg)
            {
                case FSMMessageType.WaitingTouchFightingState_PlayWaitingAni:   //立马执行---站立
                    player.m_Player.SetPosition(GameRegionPos.AIFightingPos);
                    player.m_dMyPlayerBaseData.currentWaitingTouchStates = WaitingTouchStates.WaitingOppWalk;
                    return true;
                case FSMMessageType.WaitingTouchFightingState_PlayWalkAni:  //立马执行---进入走路
                    player.m_Player.SetPosition(GameRegionPos.AIWalkStartPos);
                    // The walk starts at AIWalkStartPos with AIFightingPos as its target, and
                    // Execute polls until it ends.
                    player.m_Player.SetCurrentRunMode(run_mode.Arrive, GameRegionPos.AIFightingPos);
                    player.m_dMyPlayerBaseData.currentWaitingTouchStates = WaitingTouchStates.WalkToDes;
                    return true;
                case FSMMessageType.WaitingTouchFightingState_WaitingClickBattle:  //进入等待
                    // Run mode is forced to Idle before the position snap, so a walk still under
                    // way is dropped and Execute's WalkToDes check is no longer reached.
                    player.m_Player.SetCurrentRunMode(run_mode.Idle, Vector3.zero);
                    player.m_Player.SetPosition(GameRegionPos.AIFightingPos);
                    player.m_Player.animationCtrl.PlayAnimation(1.2f, animation_type.Move_Stance);
                    player.m_dMyPlayerBaseData.currentWaitingTouchStates = WaitingTouchStates.WaitingClickBattle;
                    return true;
                case FSMMessageType.WaitingTouchFightingState_ClickedBattle:
                    player.PlayTauntAnimation();
                    return true;
            }
            return false;
        }
    }
}
