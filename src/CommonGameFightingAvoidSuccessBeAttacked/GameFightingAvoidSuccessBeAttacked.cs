/*
 * Runs the AI player's reaction to being struck after the controlled player avoided its attack.
 * Enter copies the controlled player's latest swipe into the AI player's temp fields, clears that
 * player's overtime, five-attack and combo data, and turns on its fast attack speed. Execute waits
 * for the animation to finish or a wait timer to run out, then messages the player into transition
 * or idle. OnMessage applies each hit: it scales damage by the running combo count and picks a
 * death, miss or hurt reaction. Exit turns fast attack speed back off and empties the AI's attack
 * lists.
 */
using UnityEngine;

namespace CommonGameFightingAvoidSuccessBeAttacked
{
    class GameFightingAvoidSuccessBeAttacked : State<MyPlayerBase>
    {
        /// <summary>
        /// Created on the first GetInstance call and shared by every player; it has no per-player
        /// fields, so all state lives on the player passed in.
        /// </summary>
        private static GameFightingAvoidSuccessBeAttacked instance;

        private GameFightingAvoidSuccessBeAttacked() { }
        public static GameFightingAvoidSuccessBeAttacked GetInstance()
        {
            if (instance == null)
            {
                instance = new GameFightingAvoidSuccessBeAttacked();
            }
            return instance;
        }
        public override void Enter(MyPlayerBase player)
        {
            player.m_dMyPlayerBaseData.currentAniType = player.m_Player.animationCtrl.GetCurrentAnimationType();
            // Timer1 bounds the stay here: Execute leaves on whichever comes first, the current
            // animation finishing or this period running out.
            player.m_dMyPlayerBaseData.m_dTimeRegulator1.ResetPeriodTime(ParamLoader.AIBeAttackedWaitTime);
            UI_Manage.GetInstance().uiFightingCreator.ShowHints(HintsType.KeGongJi);

            // listDirections and listDirectionTimes are read at the same index, so they must be
            // kept the same length, with the last entry as the latest swipe. The copy is made
            // before the Clear calls below, so the temp fields keep that swipe for OnMessage
            // whatever those calls reset.
            int count = GamePlayingCtrl.GetInstance().MyControlPlayer.m_dMyControlePlayerData.m_dOvertimePara.listDirections.Count;
            if (count >= 1)
            {
                player.m_dMyPlayerBaseData.tempSwipeDirection = GamePlayingCtrl.GetInstance().MyControlPlayer.m_dMyControlePlayerData.m_dOvertimePara.listDirections[count - 1];
                player.m_dMyPlayerBaseData.tempSwipeDirectionTime = GamePlayingCtrl.GetInstance().MyControlPlayer.m_dMyControlePlayerData.m_dOvertimePara.listDirectionTimes[count - 1];
            }
            else
            {
                // With no recorded swipe the fields get direction None and time -100f, the same
                // pair the ReadyToAttack handler writes.
                player.m_dMyPlayerBaseData.tempSwipeDirection = FingerGestures.SwipeDirection.None;
                player.m_dMyPlayerBaseData.tempSwipeDirectionTime = -100f;
            }

            GamePlayingCtrl.GetInstance().MyControlPlayer.m_dMyControlePlayerData.m_dOvertimePara.ClearFiveAttackPara();
            GamePlayingCtrl.GetInstance().MyControlPlayer.m_dMyControlePlayerData.m_dOvertimePara.ClearOvertimePara();
            GamePlayingCtrl.GetInstance().MyControlPlayer.m_dMyControlePlayerData.m_dOvertimePara.ClearContinueAttackFroCombo();
            // Fast attack speed is switched on here and back off in Exit, so the two calls bracket
            // the time spent in this state.
            GamePlayingCtrl.GetInstance().MyControlPlayer.SetCurrentAttackSpeedFast(true);
        }
        public override void Execute(MyPlayerBase player)
        {
            // The animation check runs first, so the timer branch only matters while the animation
            // is still playing; both branches make the same transition-or-idle choice.
            if (player.m_Player.animationCtrl.IsAnimationFinish())
            {
                if (player.ShouldHasTransition())
                {
                    MessageDispatcher.GetInstance().DispatchMsg(player.ID(),
                                            player.ID(),
                                            FSMMessageType.GameFightingTransition);
                }
                else
                {
                    MessageDispatcher.GetInstance().DispatchMsg(player.ID(),
                                            player.ID(),
                                            FSMMessageType.GameFightingIdle);
                }

            }
            else if (player.m_dMyPlayerBaseData.m_dTimeRegulator1.IsTimeEnd())
            {
                if (player.ShouldHasTransition())
                {
                    MessageDispatcher.GetInstance().DispatchMsg(player.ID(),
                                            player.ID(),
                                            FSMMessageType.GameFightingTransition);
                }
                else
                {
                    MessageDispatcher.GetInstance().DispatchMsg(player.ID(),
                                            player.ID(),
                                            FSMMessageType.GameFightingIdle);
                }
            }
        }
        public override void Exit(MyPlayerBase player)
        {
            // The three attack lists are kept in step: the normal attack state removes index 0
            // from all three at once, so they are cleared together here.
            player.m_dMyPlayerBaseData.listAttackAnimation.Clear();
            player.m_dMyPlayerBaseData.listAttackAniWaitTime.Clear();
            player.m_dMyPlayerBaseData.listAttackAnimationKind.Clear();
            GamePlayingCtrl.GetInstance().MyControlPlayer.SetCurrentAttackSpeedFast(false);

            if (TutorialStageControl.IsTutorial())
            {
                UI_Manage.GetInstance().uiFightingCreator.SetHintsActive(HintsType.SwipeToStrike,false);
            }
        }
        public override bool OnMessage(MyPlayerBase player, Telegram telegram)
        {
            switch (telegram.msg)
            {
                // The controlled player is told it can judge a continued attack, and the saved
                // swipe is reset so a later hit in this state does not record it.
                case FSMMessageType.Attacking_ReadyToAttack:
                    MessageDispatcher.GetInstance().DispatchMsg(
                                                                player.ID(),
                                                                GamePlayingCtrl.GetInstance().MyControlPlayer.ID(),
                                                                FSMMessageType.Attacking_CanJudgeContinueAttack);
                    player.m_dMyPlayerBaseData.tempSwipeDirection = FingerGestures.SwipeDirection.None;
                    player.m_dMyPlayerBaseData.tempSwipeDirectionTime = -100f;
                    break;
                case FSMMessageType.Attacking_HurtTime:
                    int hurtBlood = 0;
                    // Both values are read before ClearOvertimePara below, so the hurt animation
                    // chosen at the end uses the attack as it was when this hit arrived.
                    bool isOvertimeAttack = GamePlayingCtrl.GetInstance().MyControlPlayer.m_dMyControlePlayerData.m_dOvertimePara.isOvertimeAttack;
                    FingerGestures.SwipeDirection preDir = GamePlayingCtrl.GetInstance().MyControlPlayer.m_dMyControlePlayerData.m_dOvertimePara.currentAttackDir;

                    // An overtime attack brings its own damage value. Otherwise the normal hurt
                    // amount is used, and if no swipe is on record, the swipe saved by Enter is
                    // passed to AddOneAttack.
                    if (GamePlayingCtrl.GetInstance().MyControlPlayer.m_dMyControlePlayerData.m_dOvertimePara.isOvertimeAttack)
                    {
                        hurtBlood = GamePlayingCtrl.GetInstance().MyControlPlayer.m_dMyControlePlayerData.m_dOvertimePara.OvertimeAttackHurt;
                        GamePlayingCtrl.GetInstance().MyControlPlayer.m_dMyControlePlayerData.m_dOvertimePara.ClearOvertimePara();
                    }
                    else
                    {
                        hurtBlood = GamePlayingCtrl.GetInstance().MyPlayer.m_player.GetMyHurtBlood(MyHurtType.NormalHurt);
                        if (GamePlayingCtrl.GetInstance().MyControlPlayer.m_dMyControlePlayerData.m_dOvertimePara.listDirections.Count < 1)
                        {
                            GamePlayingCtrl.GetInstance().MyControlPlayer.m_dMyControlePlayerData.m_dOvertimePara.AddOneAttack(player.m_dMyPlayerBaseData.tempSwipeDirection
                            , player.m_dMyPlayerBaseData.tempSwipeDirectionTime);
                        }

                    }
                    // Each hit raises the combo counter before damage is scaled. addRate is the
                    // counter minus one; the boost applies only from addRate 2 and is capped at
                    // 10. Example: the 4th hit gives addRate 3, so 30 damage becomes ceil(1.15 ×
                    // 30) = 35; the 2nd hit keeps its damage; the 15th hit uses 10, so 15 becomes
                    // ceil(22.5) = 23.
                    GamePlayingCtrl.GetInstance().MyControlPlayer.m_dMyControlePlayerData.m_dOvertimePara.ContinueAttackForCombo++;
                    UI_Manage.GetInstance().uiFightingCreator.ShowCombo(GamePlayingCtrl.GetInstance().MyControlPlayer.m_dMyControlePlayerData.m_dOvertimePara.ContinueAttackForCombo);
                    int addRate = GamePlayingCtrl.GetInstance().MyControlPlayer.m_dMyControlePlayerData.m_dOvertimePara.ContinueAttackForCombo - 1;
                    if (addRate > 1)
                    {
                        if (addRate > 10)
                        {
                            addRate = 10;
                        }
                        hurtBlood = (int)Mathf.Ceil((1f + 0.05f * addRate) * hurtBlood);
                    }

                    // Shout1 plays about 30% of the time, shout2 otherwise.
                    if (MyRange.GetRandomFloat(0f, 1f) < 0.3f)
                    {
                        AudioController.GetInstance().PlaySound(AudioName.SFX_enemyShout1_beAttacked);
                    }
                    else
                    {
                        AudioController.GetInstance().PlaySound(AudioName.SFX_enemyShout2_beAttacked);
                    }
                    
                    // Die plays the hurt animation at full speed and sends GameFightingDie to
                    // GamePlayingCtrl's m_dGPCEntity. NoHurt_TooFar only shows the WeiJiZhong hint
                    // and plays no animation. Every other result plays the hurt animation at 0.8
                    // speed. Each case returns true, so the hit is consumed.
                    switch (player.SubBloodIsDie(hurtBlood, false))
                    {
                        case SubBloodState.Die:
                            player.m_Player.animationCtrl.PlayAnimationEnforce(1f, player.GetBeHurtAnimaition(isOvertimeAttack, preDir));
                            MessageDispatcher.GetInstance().DispatchMsg(
                                    player.ID(),
                                    GamePlayingCtrl.GetInstance().m_dGPCEntity.ID(),
                                    FSMMessageType.GameFightingDie);
                            return true;
                        case SubBloodState.NoHurt_TooFar:
                            UI_Manage.GetInstance().uiFightingCreator.ShowHints(HintsType.WeiJiZhong);
                            return true;
                        default:
                            player.m_Player.animationCtrl.PlayAnimationEnforce(0.8f, player.GetBeHurtAnimaition(isOvertimeAttack, preDir));
                            return true;
                    }
            }

            return false;
        }

    }
}
