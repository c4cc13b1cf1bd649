/*
 * Runs the player's dodge as a singleton state with a sub-state machine in m_sCurrentAvoidStates.
 * Init starts the dodge animation and moves the camera, and Downing waits for that animation to
 * end. Holding keeps the dodge pose between a short and a long time limit, and Uping rises, then
 * chains into a dodge the other way, a shield or idle. The side stored in isVoidLeft by Enter and
 * Uping is read by OnMessage when an enemy hit lands, and compared with the attack's avoidDir to
 * decide whether the player escapes. Every dodge start calls SubAAvoidDefend, and a false result
 * costs blood.
 */
using UnityEngine;

namespace MyControlPlayerStates
{
    class GameFightingAvoidState : State<MyControlPlayer>
    {
        /// <summary>
        /// One shared instance; per-player dodge progress is kept in m_dMyControlePlayerData.
        /// </summary>
        private static GameFightingAvoidState instance = null;

        private GameFightingAvoidState() { }

        /// <summary>
        /// The first call creates the instance; every later call returns that same object.
        /// </summary>
        public static GameFightingAvoidState GetInstance()
        {
            if (instance == null)
            {
                instance = new GameFightingAvoidState();
            }
            return instance;
        }

        /// <summary>
        /// Picks the side from the left avoid button, pressed or touched. Anything else, including
        /// no avoid button at all, means a right dodge.
        /// </summary>
        public override void Enter(MyControlPlayer player)
        {
            player.m_dMyControlePlayerData.hasClearPool = false;
            player.m_dMyControlePlayerData.m_sCurrentAvoidStates = AvoidStates.Init;

            if (InputPool.buttonAvoidLeftIsPressed || InputPool.buttonAvoidLeftIsTouching)
            {
                player.m_dMyControlePlayerData.isVoidLeft = true;
            }
            else
            {
                player.m_dMyControlePlayerData.isVoidLeft = false;
            }
        }

        public override void Execute(MyControlPlayer player)
        {
            switch (player.m_dMyControlePlayerData.m_sCurrentAvoidStates)
            {
                case AvoidStates.Init:

                    // Both sides play their down animation at speed 2, record it in
                    // currentAnimationType and move the camera away to the matching side.
                    if (player.m_dMyControlePlayerData.isVoidLeft)
                    {
                        AudioController.GetInstance().PlaySound(AudioName.SFX_walk_left);
                        player.m_dMyControlePlayerData.controlPlayer.animationCtrl.PlayAnimationEnforce(2f, animation_type.Player_Dodge_Left_Downing);
                        player.m_dMyControlePlayerData.currentAnimationType = animation_type.Player_Dodge_Left_Downing;

                        GamePlayingCtrl.GetInstance().mainCameraCtrl.SetCurrentCameraState(CameraState.MoveAway, CameraMoveType.Avoid_MoveLeft);
                    }
                    else
                    {
                        AudioController.GetInstance().PlaySound(AudioName.SFX_walk_right);
                        player.m_dMyControlePlayerData.controlPlayer.animationCtrl.PlayAnimationEnforce(2f, animation_type.Player_Dodge_Right_Downing);
                        player.m_dMyControlePlayerData.currentAnimationType = animation_type.Player_Dodge_Right_Downing;

                        GamePlayingCtrl.GetInstance().mainCameraCtrl.SetCurrentCameraState(CameraState.MoveAway, CameraMoveType.Avoid_MoveRight);
                    }

                    // The sub-state is advanced before the gauge check, so even the early return
                    // on death leaves it at Downing.
                    player.m_dMyControlePlayerData.m_sCurrentAvoidStates = AvoidStates.Downing;

                    //节操低于一定值,闪躲失效
                    if (UI_Manage.GetInstance().uiFightingCreator.GetAvoidCtrl().SubAAvoidDefend() == false)
                    {
                        UI_Manage.GetInstance().uiFightingCreator.ShowHints(HintsType.ShanBiHaoJin);
                        UI_Manage.GetInstance().uiScreenEffect.ShowScreenEffect(ScreenColorEffect.Red_Shallow);
                        // If the blood loss kills the player, GameFightingDie goes to the game
                        // controller entity and the rest of this call is skipped.
                        if (player.m_dMyControlePlayerData.controlPlayer.m_player.SubBloodIsDie(player.m_dMyControlePlayerData.controlPlayer.m_player.m_dMyPlayerBaseData.m_dPlayerProperties.AvoidSubBlood, true) == SubBloodState.Die)
                        {
                            MessageDispatcher.GetInstance().DispatchMsg(player.ID(), GamePlayingCtrl.GetInstance().m_dGPCEntity.ID(), FSMMessageType.GameFightingDie);
                            return;
                        }
                    }
                    break;
                case AvoidStates.Downing:
                    // When the down animation ends, the hold pose starts at speed 1. Both hold
                    // timers start together: AvoidHoldShortTime for the shortest hold and
                    // AvoidHoldLongTime for the longest.
                    if (player.m_dMyControlePlayerData.controlPlayer.animationCtrl.IsAnimationFinish())
                    {
                        if (player.m_dMyControlePlayerData.isVoidLeft)
                        {
                            player.m_dMyControlePlayerData.controlPlayer.animationCtrl.PlayAnimation(1f, animation_type.Player_Dodge_Left_Holding);
                        }
                        else
                        {
                            player.m_dMyControlePlayerData.controlPlayer.animationCtrl.PlayAnimation(1f, animation_type.Player_Dodge_Right_Holding);
                        }

                        player.m_dMyControlePlayerData.m_TimeRegualor1.ResetPeriodTime(ParamLoader.AvoidHoldShortTime);
                        player.m_dMyControlePlayerData.m_TimeRegualor2.ResetPeriodTime(ParamLoader.AvoidHoldLongTime);


                        player.m_dMyControlePlayerData.m_sCurrentAvoidStates = AvoidStates.Holding;
                    }
                    break;
                case AvoidStates.Holding:
                    
                    // Rises once the short time has passed and neither avoid button is touched, or
                    // once the long time passes regardless. For example, with 0.3 and 1.0, a quick
                    // tap rises at 0.3 and a held button rises at 1.0.
                    if ((player.m_dMyControlePlayerData.m_TimeRegualor1.IsTimeEnd() && !InputPool.buttonAvoidLeftIsTouching && !InputPool.buttonAvoidRightIsTouching) ||
                        player.m_dMyControlePlayerData.m_TimeRegualor2.IsTimeEnd())
                    {
                        if (player.m_dMyControlePlayerData.isVoidLeft)
                        {
                            player.m_dMyControlePlayerData.controlPlayer.animationCtrl.PlayAnimationEnforce(2f, animation_type.Player_Dodge_Left_Uping);
                        }
                        else
                        {
                            player.m_dMyControlePlayerData.controlPlayer.animationCtrl.PlayAnimationEnforce(2f, animation_type.Player_Dodge_Right_Uping);
                        }
                        player.m_dMyControlePlayerData.m_sCurrentAvoidStates = AvoidStates.Uping;

                        // The camera returns as soon as the rise begins.
                        GamePlayingCtrl.GetInstance().mainCameraCtrl.SetCurrentCameraState(CameraState.MoveBack, CameraMoveType.Recover);
                    }
                    break;
                case AvoidStates.Uping:
                    // Clears buffered input once, at 20% of the rise. hasClearPool stops later
                    // calls from clearing again, so presses after that point reach the checks
                    // below.
                    if(!player.m_dMyControlePlayerData.hasClearPool && player.m_dMyControlePlayerData.controlPlayer.animationCtrl.IsAnimationFinish(0.2f))
                    {
                        InputPool.ClearPool();
                        player.m_dMyControlePlayerData.hasClearPool = true;
                    }

                    // Before 40% of the rise, no input is acted on and no state change happens.
                    if (!player.m_dMyControlePlayerData.controlPlayer.animationCtrl.IsAnimationFinish(0.4f))
                    {
                        //做这个判断是为了防止Uping结束时缓存左右的键导致的动画重叠
                        return;
                    }
                    else if ((InputPool.buttonAvoidLeftIsPressed || InputPool.buttonAvoidLeftIsTouching) && !player.m_dMyControlePlayerData.isVoidLeft)
                    {
                        // Only a press toward the other side chains a new dodge. The opposite
                        // side's flags are cleared so stale input cannot turn it back, and Init
                        // runs again with the new isVoidLeft. A press toward the same side falls
                        // through to the checks below.
                        InputPool.buttonAvoidRightIsPressed = false;
                        InputPool.buttonAvoidRightIsTouching = false;
                        player.m_dMyControlePlayerData.isVoidLeft = true;
                        player.m_dMyControlePlayerData.m_sCurrentAvoidStates = AvoidStates.Init;
                    }
                    else if ((InputPool.buttonAvoidRightIsPressed || InputPool.buttonAvoidRightIsTouching) && player.m_dMyControlePlayerData.isVoidLeft)
                    {
                        InputPool.buttonAvoidLeftIsPressed = false;
                        InputPool.buttonAvoidLeftIsTouching = false;
                        player.m_dMyControlePlayerData.isVoidLeft = false;
                        player.m_dMyControlePlayerData.m_sCurrentAvoidStates = AvoidStates.Init;
                    }
                    else if (InputPool.buttonShieldIsPressed)
                    {
                        // Requests the shield state by message. This state keeps running Uping
                        // until that message changes it.
                        MessageDispatcher.GetInstance().DispatchMsg(player.ID(), player.ID(), FSMMessageType.GameFightingShield);
                    }
                    else if(player.m_dMyControlePlayerData.controlPlayer.animationCtrl.IsAnimationFinish(0.5f))
                    {
                        // With no input by 50% of the rise, the dodge ends in idle.
                        player.GetFSM().ChangeState(GameFightingIdleState.GetInstance());
                    }
                    break;
            }
        }

        public override void Exit(MyControlPlayer player)
        {
            // Shield and swipe input survive the dodge, so a shield or attack queued during it can
            // act in the next state.
            InputPool.ClearExceptShieldAndSwipe();
        }

        public override bool OnMessage(MyControlPlayer player, Telegram telegram)
        {
            switch (telegram.msg)
            {
                // The hit's extraInfo must be an AnimationParaBase. Only NormalAttack and
                // SpecialAttackSeparate carry an avoidDir; any other kind keeps the Double default
                // and counts as dodged.
                case FSMMessageType.Attacking_HurtTime:
                    bool hasBeHurt = false;

                    AvoidDir avoidDir = AvoidDir.Double;

                    AnimationParaBase animationPara = (AnimationParaBase)(telegram.extraInfo);

                    if (animationPara.animationKind == AnimationKind.NormalAttack)
                    {
                        AnimationParaNormalAttack animationNormalAttackPara = (AnimationParaNormalAttack)animationPara;
                        avoidDir = animationNormalAttackPara.avoidDir;
                    }
                    else if (animationPara.animationKind == AnimationKind.SpecialAttackSeparate)
                    {
                        AnimationParaSpecialSeparate animationSpecialSeparatePara = (AnimationParaSpecialSeparate)animationPara;
                        avoidDir = animationSpecialSeparatePara.avoidDir;
                    }

                    // Double is dodged either way and NoWay never. Left is dodged only when
                    // isVoidLeft is set, and Right only when it is not.
                    switch (avoidDir)
                    {
                        case AvoidDir.Double:
                            hasBeHurt = false;
                            break;
                        case AvoidDir.Left:
                            if (player.m_dMyControlePlayerData.isVoidLeft)
                            {
                                hasBeHurt = false;
                            }
                            else
                            {
                                hasBeHurt = true;
                            }
                            break;
                        case AvoidDir.NoWay:
                            hasBeHurt = true;
                            break;
                        case AvoidDir.Right:
                            if (player.m_dMyControlePlayerData.isVoidLeft)
                            {
                                hasBeHurt = true;
                            }
                            else
                            {
                                hasBeHurt = false;
                            }
                            break;
                    }

                    if (hasBeHurt)
                    {
                        // A failed dodge injures the player through a self message and tells the
                        // AI the dodge failed. A successful one counts toward daily tasks and
                        // achievements and tells the AI it succeeded.
                        MessageDispatcher.GetInstance().DispatchMsg(player.ID(), player.ID(), FSMMessageType.GameFightingBeinjured);
                        MessageDispatcher.GetInstance().DispatchMsg(player.ID(), GamePlayingCtrl.GetInstance().AIPlayer.m_player.ID(), FSMMessageType.Attacking_AvoidDefendDefeat);
                    }
                    else
                    {
                        GameDataSave.AddDialyTaskAvoidSuccess();
                        GameDataSave.AddAchievementAvoidSuccess();

                        MessageDispatcher.GetInstance().DispatchMsg(player.ID(), GamePlayingCtrl.GetInstance().AIPlayer.m_player.ID(), FSMMessageType.Attacking_AvoidDefendSuccess);
                    }

                    return true;
            }

            return false;
        }

    }
}
