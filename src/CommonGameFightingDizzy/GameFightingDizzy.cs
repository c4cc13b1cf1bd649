/*
 * Runs the opponent's dizzy spell: for the player's dizzy_time it stands in a dizzy loop and takes
 * hits from the controlled player, then hands control to the transition or idle state. Enter plays
 * the dizzy stance and starts m_dTimeRegulator1. It also saves the controlled player's latest
 * swipe into tempSwipeDirection/Time, wipes that player's overtime, five-attack and combo data,
 * and forces fast attack speed. OnMessage turns hurt telegrams into combo-scaled damage, and a hit
 * that is not fatal sets tempFlagTag1 so Execute returns to the dizzy loop afterwards. Exit turns
 * fast attack speed off and empties the queued attack lists.
 */
using UnityEngine;
using CommonGameFightingOutburst;

namespace CommonGameFightingDizzy
{
    class GameFightingDizzy : State<MyPlayerBase>
    {
        //singleton
        private static GameFightingDizzy instance;

        private GameFightingDizzy()
        {

        }
        public static GameFightingDizzy GetInstance()
        {
            if (instance == null)
            {
                instance = new GameFightingDizzy();
            }

            return instance;
        }

        public override void Enter(MyPlayerBase player)
        {
            player.m_Player.animationCtrl.PlayAnimation(1f, 1f, animation_type.Move_Stance_Dizzy);

            // False means no hurt reaction is playing, so Execute neither replays the stance nor
            // waits on an animation before leaving once the timer ends.
            player.m_dMyPlayerBaseData.tempFlagTag1 = false;

            // When this timer ends, Execute leaves the dizzy state, so dizzy_time is the minimum
            // length of the spell.
            player.m_dMyPlayerBaseData.m_dTimeRegulator1.ResetPeriodTime(player.m_dMyPlayerBaseData.m_dPlayerProperties.dizzy_time);

            UI_Manage.GetInstance().uiFightingCreator.ShowHints(HintsType.XuanYun);

            //firstly fetch the value of temp swipe direction for defending
            int tempCount = GamePlayingCtrl.GetInstance().MyControlPlayer.m_dMyControlePlayerData.m_dOvertimePara.listDirections.Count;
            // Keeps only the most recent recorded swipe: with 3 entries it reads index 2 of both
            // lists, so listDirectionTimes must be at least as long as listDirections.
            if (tempCount >= 1)
            {
                player.m_dMyPlayerBaseData.tempSwipeDirection = GamePlayingCtrl.GetInstance().MyControlPlayer.m_dMyControlePlayerData.m_dOvertimePara.listDirections[tempCount - 1];
                player.m_dMyPlayerBaseData.tempSwipeDirectionTime = GamePlayingCtrl.GetInstance().MyControlPlayer.m_dMyControlePlayerData.m_dOvertimePara.listDirectionTimes[tempCount - 1];
            }
            else
            {
                // None with time -100 marks that no swipe is pending; the Attacking_HurtTime
                // handler may later push these values back into the controlled player's list.
                player.m_dMyPlayerBaseData.tempSwipeDirection = FingerGestures.SwipeDirection.None;
                player.m_dMyPlayerBaseData.tempSwipeDirectionTime = -100f;
            }

            //just clear any overtime attack parameters
            GamePlayingCtrl.GetInstance().MyControlPlayer.m_dMyControlePlayerData.m_dOvertimePara.ClearFiveAttackPara();

            // The swipe snapshot above is taken before these clear calls run, so it still holds
            // the controlled player's last input.
            GamePlayingCtrl.GetInstance().MyControlPlayer.m_dMyControlePlayerData.m_dOvertimePara.ClearOvertimePara();
            //also clear any continue attack!!!
            GamePlayingCtrl.GetInstance().MyControlPlayer.m_dMyControlePlayerData.m_dOvertimePara.ClearContinueAttackFroCombo();

            //keep the current attack speed fast !!!
            GamePlayingCtrl.GetInstance().MyControlPlayer.SetCurrentAttackSpeedFast(true);
        }

        public override void Execute(MyPlayerBase player)
        {
            // Set by a non-fatal hit in OnMessage; once the hurt reaction finishes, the flag is
            // cleared and the dizzy loop plays again.
            if (player.m_dMyPlayerBaseData.tempFlagTag1)
            {
                if (player.m_Player.animationCtrl.IsAnimationFinish())
                {
                    player.m_dMyPlayerBaseData.tempFlagTag1 = false;
                    player.m_Player.animationCtrl.PlayAnimation(1f, 1f, animation_type.Move_Stance_Dizzy);
                }
            }

            // The state's duration limit; each branch below sends the player a message to itself
            // to switch state.
            if (player.m_dMyPlayerBaseData.m_dTimeRegulator1.IsTimeEnd())
            {
                // A hurt reaction is still on screen, so leaving waits until
                // IsAnimationFinish(0.3f) reports true instead of cutting it off at once.
                if (player.m_dMyPlayerBaseData.tempFlagTag1)
                {

                    if (player.m_Player.animationCtrl.IsAnimationFinish(0.3f))
                    {
                        // ShouldHasTransition decides between the transition state and plain idle.
                        if (player.ShouldHasTransition())
                        {
                            MessageDispatcher.GetInstance().DispatchMsg(player.ID(), player.ID(), FSMMessageType.GameFightingTransition);
                        }
                        else
                        {
                            MessageDispatcher.GetInstance().DispatchMsg(player.ID(), player.ID(), FSMMessageType.GameFightingIdle);
                        }
                    }
                }
                else
                {
                    // No hurt reaction pending, so the state can be left as soon as the timer
                    // ends.
                    if (player.ShouldHasTransition())
                    {
                        MessageDispatcher.GetInstance().DispatchMsg(player.ID(), player.ID(), FSMMessageType.GameFightingTransition);
                    }
                    else
                    {
                        MessageDispatcher.GetInstance().DispatchMsg(player.ID(), player.ID(), FSMMessageType.GameFightingIdle);
                    }
                }
            }

        }

        public override void Exit(MyPlayerBase player)
        {
            // Emptying the queue makes GameFightingIdle.Enter see zero queued attacks and call
            // GenericAttackAnimation to pick a fresh one.
            player.m_dMyPlayerBaseData.listAttackAnimation.Clear();
            player.m_dMyPlayerBaseData.listAttackAniWaitTime.Clear();
            player.m_dMyPlayerBaseData.listAttackAnimationKind.Clear();

            //remember to set the attack speed is not fast
            GamePlayingCtrl.GetInstance().MyControlPlayer.SetCurrentAttackSpeedFast(false);

            // In tutorial stages the swipe-to-strike hint is hidden when the dizzy spell ends.
            if (TutorialStageControl.IsTutorial())
                UI_Manage.GetInstance().uiFightingCreator.SetHintsActive(HintsType.SwipeToStrike, false);
        }

        public override bool OnMessage(MyPlayerBase player, Telegram telegram)
        {
            switch (telegram.msg)
            {
                // The controlled player is about to strike: it is told it may judge a continue
                // attack. The saved swipe is dropped so a later hurt telegram cannot push a stale
                // direction back.
                case FSMMessageType.Attacking_ReadyToAttack:
                    MessageDispatcher.GetInstance().DispatchMsg(player.ID(), GamePlayingCtrl.GetInstance().MyControlPlayer.ID(), FSMMessageType.Attacking_CanJudgeContinueAttack);

                    //defend judging parameters clear!!! VERY IMPORTANT!!!
                    player.m_dMyPlayerBaseData.tempSwipeDirection = FingerGestures.SwipeDirection.None;
                    player.m_dMyPlayerBaseData.tempSwipeDirectionTime = -100f;
                    break;
                case FSMMessageType.Attacking_HurtTime:
                    {
                        int hurtBlood = 0;
                        // Both overtime values are captured before ClearOvertimePara runs below,
                        // so the hurt animation picked later reflects this hit.
                        bool isOvertimeAttack = GamePlayingCtrl.GetInstance().MyControlPlayer.m_dMyControlePlayerData.m_dOvertimePara.isOvertimeAttack;
                        FingerGestures.SwipeDirection overtimeDir = GamePlayingCtrl.GetInstance().MyControlPlayer.m_dMyControlePlayerData.m_dOvertimePara.currentAttackDir;
                        if (isOvertimeAttack)
                        {
                            // Overtime hits use the damage stored in the controlled player's
                            // overtime parameters, which are then cleared.
                            hurtBlood = GamePlayingCtrl.GetInstance().MyControlPlayer.m_dMyControlePlayerData.m_dOvertimePara.OvertimeAttackHurt;
                            GamePlayingCtrl.GetInstance().MyControlPlayer.m_dMyControlePlayerData.m_dOvertimePara.ClearOvertimePara();
                        }
                        else
                        {
                            // Normal hits take their damage from MyPlayer's NormalHurt value.
                            hurtBlood = GamePlayingCtrl.GetInstance().MyPlayer.m_player.GetMyHurtBlood(MyHurtType.NormalHurt);
                            //return swipe input
                            if (GamePlayingCtrl.GetInstance().MyControlPlayer.m_dMyControlePlayerData.m_dOvertimePara.listDirections.Count < 1)
                            {
                                // If the controlled player has no recorded swipe, the one saved in
                                // Enter is added back (possibly None with time -100).
                                GamePlayingCtrl.GetInstance().MyControlPlayer.m_dMyControlePlayerData.m_dOvertimePara.AddOneAttack(player.m_dMyPlayerBaseData.tempSwipeDirection, player.m_dMyPlayerBaseData.tempSwipeDirectionTime);
                            }
                        }

                        // Each hit in the dizzy state raises the combo counter and shows it before
                        // damage is scaled.
                        GamePlayingCtrl.GetInstance().MyControlPlayer.m_dMyControlePlayerData.m_dOvertimePara.ContinueAttackForCombo++;
                        UI_Manage.GetInstance().uiFightingCreator.ShowCombo(GamePlayingCtrl.GetInstance().MyControlPlayer.m_dMyControlePlayerData.m_dOvertimePara.ContinueAttackForCombo);
                        // The bonus starts when the counter reaches 3 and is capped at 10, that is
                        // +5% per step up to +50%. Example: counter 5 gives comboNum 4, and 13
                        // damage becomes CeilToInt(1.2 × 13) = 16.
                        int comboNum = GamePlayingCtrl.GetInstance().MyControlPlayer.m_dMyControlePlayerData.m_dOvertimePara.ContinueAttackForCombo - 1;
                        if (comboNum > 1)
                        {
                            if (comboNum > 10) comboNum = 10;

                            hurtBlood = Mathf.CeilToInt((1 + (0.05f * (comboNum))) * hurtBlood);
                        }

                        //play the just hurt sound
                        float tempAudio = MyRange.GetRandomFloat(0f, 1f);
                        // About 30% of hits play the first shout and the rest play the second.
                        if (tempAudio < 0.3f)
                            AudioController.GetInstance().PlaySound(AudioName.SFX_enemyShout1_beAttacked);
                        else
                            AudioController.GetInstance().PlaySound(AudioName.SFX_enemyShout2_beAttacked);


                        SubBloodState tempState = player.SubBloodIsDie(hurtBlood, false);
                        switch (tempState)
                        {
                            // Fatal hit: the death-side hurt animation is forced and the game
                            // control entity, not this player, is told to run GameFightingDie.
                            case SubBloodState.Die:
                                {
                                    player.m_Player.animationCtrl.PlayAnimationEnforce(1f, player.GetBeHurtAnimaition(isOvertimeAttack, overtimeDir));

                                    MessageDispatcher.GetInstance().DispatchMsg(player.ID(), GamePlayingCtrl.GetInstance().m_dGPCEntity.ID(), FSMMessageType.GameFightingDie);
                                    return true;
                                }
                            // The hit did no damage because the attacker was too far; only a hint
                            // is shown and no animation changes.
                            case SubBloodState.NoHurt_TooFar:
                                {
                                    UI_Manage.GetInstance().uiFightingCreator.ShowHints(HintsType.WeiJiZhong);

                                    return true;
                                }
                            default:
                                {
                                    // Any other result plays the hurt reaction at 1.5 speed and
                                    // raises tempFlagTag1, so Execute resumes the dizzy loop after
                                    // it.
                                    player.m_Player.animationCtrl.PlayAnimationEnforce(1.5f, player.GetBeHurtAnimaition(isOvertimeAttack, overtimeDir));
                                    player.m_dMyPlayerBaseData.tempFlagTag1 = true;
                                    return true;
                                }
                        }
                    }
                // Finish-attack telegrams are not acted on and fall through to return false, like
                // any unlisted message.
                case FSMMessageType.Attacking_FinishAttack:
                    break;
                default: break;
            }
            return false;
        }
    }

}
