/*
 * Runs the opponent's idle and guard phase: it waits between attacks, sometimes taunts, blocks the
 * controlled player's swipes, and finally dispatches GameFightingAttack to itself. Enter picks a
 * sub-state in currentFightingIdleStates and arms the timers, and Execute advances that sub-state
 * each frame. A block starts either when Enter finds the controlled player mid-swing (after
 * m_dWaitingToPlayDefend) or when an Attacking_ReadyToAttack telegram arrives. Both routes go
 * through ReplayDefendAni. While blocking, tempFlagTag1 records that the block-success effects
 * have fired, which also allows the block to end early in an attack.
 */
using UnityEngine;

namespace CommonGameFightingIdle
{
    class GameFightingIdle : State<MyPlayerBase>
    {
        //singleton
        private static GameFightingIdle instance;

        private GameFightingIdle()
        {

        }
        public static GameFightingIdle GetInstance()
        {
            if (instance == null)
            {
                instance = new GameFightingIdle();
            }

            return instance;
        }

        public override void Enter(MyPlayerBase player)
        {
            // Default sub-state; the taunt and defend checks below may replace it.
            player.m_dMyPlayerBaseData.currentFightingIdleStates = FightingIdleStates.WaitingIdleTime;

            // With no queued attack, one is generated and the wait is either a plain stance or a
            // taunt. Otherwise the stance is held for the first queued wait time.
            if (player.m_dMyPlayerBaseData.listAttackAnimation.Count < 1)
            {
                //确定下一个攻击指令
                player.GenericAttackAnimation();

                //播放不同的站立动画
                float tempIdle = MyRange.GetRandomFloat(0f, 1f);
                // ShouldAvoidTaunt forces the plain stance once and is then cleared; otherwise the
                // plain stance has a 30% chance.
                if (player.m_dMyPlayerBaseData.ShouldAvoidTaunt || tempIdle < 0.3f)
                {
                    player.m_dMyPlayerBaseData.ShouldAvoidTaunt = false;
                    player.m_Player.animationCtrl.PlayAnimation(1f, animation_type.Move_Stance);
                    player.m_dMyPlayerBaseData.m_dTimeRegulator1.ResetPeriodTime(2f);
                }
                else
                {
                    // Taunt path: the decision comes after 0.5 s, and the 2 s idle wait is
                    // replaced in Execute by the length of whatever plays.
                    player.m_dMyPlayerBaseData.m_dTimeRegulator2.ResetPeriodTime(0.5f);
                    player.m_dMyPlayerBaseData.m_dTimeRegulator1.ResetPeriodTime(2f);
                    player.m_dMyPlayerBaseData.currentFightingIdleStates = FightingIdleStates.WaitingReadyToPlayTaunt;
                }
            }
            else
            {
                player.m_Player.animationCtrl.PlayAnimation(1f, animation_type.Move_Stance);
                //check the direction for attack

                player.m_dMyPlayerBaseData.m_dTimeRegulator1.ResetPeriodTime(player.m_dMyPlayerBaseData.listAttackAniWaitTime[0]);
            }


            //如果对方正在攻击时，自身已经是 freeze时间了
            float tempTime = -1f;
            // Fills tempSwipeDirection and tempTime through ref. When the controlled player is
            // mid-swing, the block is scheduled after tempTime, overriding the idle or taunt
            // sub-state chosen above.
            if (GamePlayingCtrl.GetInstance().MyControlPlayer.isAttackingAndNotReachHurt(ref player.m_dMyPlayerBaseData.tempSwipeDirection, ref tempTime))
            {
                player.m_dMyPlayerBaseData.m_dWaitingToPlayDefend.ResetPeriodTime(tempTime);
                player.m_dMyPlayerBaseData.currentFightingIdleStates = FightingIdleStates.WaitingToPlayDefend;

                //您就索性再关闭刀剑碰撞的声音！！！
                AudioController.GetInstance().StopSound(AudioName.SFX_chop_light);
                AudioController.GetInstance().StopSound(AudioName.SFX_chop_heavy);
            }


            //假如是新手教学那播放攻击攻击之类的是硬性设定
            if (TutorialStageControl.IsTutorial())
            {
                // Runs last, so in tutorials the 0.5 s wait replaces every wait set above.
                player.m_dMyPlayerBaseData.m_dTimeRegulator1.ResetPeriodTime(0.5f);
            }
        }

        public override void Execute(MyPlayerBase player)
        {
            switch (player.m_dMyPlayerBaseData.currentFightingIdleStates)
            {
                case FightingIdleStates.WaitingReadyToPlayTaunt:
                    {
                        // After the 0.5 s pause, about 30% of taunts play Move_Idle01 at 1.6 speed
                        // with a delayed shield knock, and the rest use PlayTauntAnimation.
                        if (player.m_dMyPlayerBaseData.m_dTimeRegulator2.IsTimeEnd())
                        {
                            float tempIdle = MyRange.GetRandomFloat(0f, 1f);
                            if (tempIdle < 0.3f)
                            {
                                animation_type tempIdleKind = animation_type.Move_Idle01;
                                float tempSpeed = 1f;
                                tempSpeed = 1.6f;
                                player.m_Player.animationCtrl.PlayAnimation(tempSpeed, tempIdleKind);
                                // The wait equals clip length divided by speed, for example a 2.4
                                // s clip at 1.6 gives 1.5 s.
                                player.m_dMyPlayerBaseData.m_dTimeRegulator1.ResetPeriodTime(player.m_Player.animationCtrl.GetCurrentAnimationLengthTime() / player.m_Player.animationCtrl.GetCurrentAnimationSpeed());

                                AudioController.GetInstance().PlaySoundDelay(AudioName.SFX_knock_shield, 1f);
                            }
                            else
                            {
                                // PlayTauntAnimation's return value becomes the wait before
                                // attacking.
                                player.m_dMyPlayerBaseData.m_dTimeRegulator1.ResetPeriodTime(player.PlayTauntAnimation());
                            }
                            player.m_dMyPlayerBaseData.currentFightingIdleStates = FightingIdleStates.WaitingIdleTime;
                        }
                        break;
                    }
                case FightingIdleStates.WaitingIdleTime:
                    {
                        // The idle wait is over, so the player sends itself the attack state.
                        if (player.m_dMyPlayerBaseData.m_dTimeRegulator1.IsTimeEnd())
                        {
                            MessageDispatcher.GetInstance().DispatchMsg(player.ID(), player.ID(), FSMMessageType.GameFightingAttack);
                        }
                        break;
                    }
                case FightingIdleStates.WaitingToPlayDefend:
                    {
                        // The scheduled delay from Enter has passed, so the block plays against
                        // the saved swipe direction.
                        if (player.m_dMyPlayerBaseData.m_dWaitingToPlayDefend.IsTimeEnd())
                        {
                            ReplayDefendAni(player, player.m_dMyPlayerBaseData.tempSwipeDirection);
                        }
                        break;
                    }
                case FightingIdleStates.PlayDefendAni:
                    {
                        // Once the idle timer has ended and the block has already landed, the
                        // block is cut short at IsAnimationFinish(0.5f) and the player goes
                        // straight to attack.
                        if (player.m_dMyPlayerBaseData.m_dTimeRegulator1.IsTimeEnd())
                        {
                            if (player.m_dMyPlayerBaseData.tempFlagTag1)
                            {
                                //更改了，应当是可以提前的
                                if (player.m_Player.animationCtrl.IsAnimationFinish(0.5f))
                                {
                                    MessageDispatcher.GetInstance().DispatchMsg(player.ID(), player.ID(), FSMMessageType.GameFightingAttack);
                                    break;
                                }
                            }
                        }

                        // A finished block returns to the stance and the WaitingIdleTime
                        // sub-state, which then waits on the still-running idle timer.
                        if (player.m_Player.animationCtrl.IsAnimationFinish())
                        {
                            player.m_dMyPlayerBaseData.currentFightingIdleStates = FightingIdleStates.WaitingIdleTime;
                            player.m_Player.animationCtrl.PlayAnimation(1f, animation_type.Move_Stance);
                        }

                        // Fires once per block at IsAnimationFinish(0.2f): sword-hit effect at the
                        // shield point, camera shake, and a defend-success message to the
                        // controlled player. The flag stops a repeat.
                        if (!player.m_dMyPlayerBaseData.tempFlagTag1)
                        {
                            if (player.m_Player.animationCtrl.IsAnimationFinish(0.2f))
                            {
                                player.m_dMyPlayerBaseData.tempFlagTag1 = true;

                                PlayerShaderEffectsCtrl.GetInstance().TurnOnDefiniteTime(Effects.SwordHitEffect, 0.25f, player.m_Player.transformShieldPoint.position);
                                GamePlayingCtrl.GetInstance().mainCameraCtrl.SetCurrentCameraState(CameraState.Shake, CameraShakeType.AiShieldDefendSuccess);

                                MessageDispatcher.GetInstance().DispatchMsg(player.ID(), GamePlayingCtrl.GetInstance().MyControlPlayer.ID(), FSMMessageType.Attacking_ShieldDefendSuccess);
                            }
                        }
                        break;
                    }

                default: break;
            }
        }

        public override void Exit(MyPlayerBase player)
        {
        }

        public override bool OnMessage(MyPlayerBase player, Telegram telegram)
        {
            switch (telegram.msg)
            {
                case FSMMessageType.Attacking_ReadyToAttack:
                    {
                        // The incoming swipe direction travels in telegram.extraInfo and is cast
                        // back to SwipeDirection.
                        ReplayDefendAni(player, (FingerGestures.SwipeDirection)telegram.extraInfo);
                        return true;
                    }
                case FSMMessageType.Attacking_HurtTime:
                    {

                        // Hurt telegrams are left unhandled in this state and fall through to
                        // return false.
                        break;
                    }
                default: break;
            }
            return false;
        }

        /// <summary>
        /// Starts a block facing the swipe. Down, DownLeft and DownRight map to Block_Down, Left
        /// and Right map to their own blocks, and Up, UpLeft, UpRight and any other value map to
        /// Block_Center.
        /// </summary>
        private void ReplayDefendAni(MyPlayerBase player, FingerGestures.SwipeDirection swipeDir)
        {
            //先判断下方向的，然后防御
            //防御音效

            AudioController.GetInstance().StopSound(AudioName.SFX_knock_shield);

            player.m_dMyPlayerBaseData.currentFightingIdleStates = FightingIdleStates.PlayDefendAni;
            // Cleared so Execute's PlayDefendAni branch fires the block-success effects once for
            // this new block.
            player.m_dMyPlayerBaseData.tempFlagTag1 = false;


            animation_type defendAniKind = animation_type.Block_Center;

            switch (swipeDir)
            {
                case FingerGestures.SwipeDirection.Down:
                    defendAniKind = animation_type.Block_Down;
                    break;
                case FingerGestures.SwipeDirection.Right:
                    defendAniKind = animation_type.Block_Right;
                    break;
                case FingerGestures.SwipeDirection.Left:
                    defendAniKind = animation_type.Block_Left;
                    break;
                case FingerGestures.SwipeDirection.UpRight:
                    defendAniKind = animation_type.Block_Center;
                    break;
                case FingerGestures.SwipeDirection.DownRight:
                    defendAniKind = animation_type.Block_Down;
                    break;
                case FingerGestures.SwipeDirection.DownLeft:
                    defendAniKind = animation_type.Block_Down;
                    break;
                case FingerGestures.SwipeDirection.UpLeft:
                    defendAniKind = animation_type.Block_Center;
                    break;
                case FingerGestures.SwipeDirection.Up:
                    defendAniKind = animation_type.Block_Center;
                    break;
                default: break;
            }

            player.m_Player.animationCtrl.PlayAnimationEnforce(1f, defendAniKind);

            AudioController.GetInstance().PlaySound(AudioName.SFX_block);
        }
    }
}
