/*
 * Runs the last part of a round as two timed chains on m_TimeRegulator1: after the AI dies,
 * Execute moves from the hurt clip to the die clip, the win clip and the win screen; after the
 * player dies, it moves from the ready-to-die clip to the die clip and the lose screen. OnMessage
 * starts a chain and handles the lose screen's answers. Each handler first checks
 * currentGameFinishedStates and swallows the message, still returning true, when the round is not
 * at the expected step. Retry uses its own currentGameRetryStates and then gives the round back to
 * GameStartState through currentWaitingTouchingStates.
 */
using UnityEngine;

namespace GamePlayingCtrlEntityStates
{
    /// <summary>
    /// The end of a round, whatever the round is doing: a death, then the win or the lose screens,
    /// revival, give-up and retry. GameFightingDie comes from whichever state dealt the last blow
    /// (with its own id or none), so who died is read from the blood.
    /// </summary>
    public class GlobalGamePlayingCtrlEntityState : State<GamePlayingCtrlEntity>
    {
        /// <summary>
        /// A single shared instance. The state keeps no data of its own; everything it tracks lives
        /// in the entity's GamePlayingCtrlEntityData, which GameStartState also reads and writes.
        /// </summary>
        private static GlobalGamePlayingCtrlEntityState instance;
        private GlobalGamePlayingCtrlEntityState() { }
        public static GlobalGamePlayingCtrlEntityState GetInstance()
        {
            if (instance == null)
            {
                instance = new GlobalGamePlayingCtrlEntityState();
            }
            return instance;
        }

        public override void Execute(GamePlayingCtrlEntity entity)
        {
            GamePlayingCtrlEntityData data = entity.m_dGamePlayingCtrlEntityData;
            GamePlayingCtrl gamePlayingCtrl = entity.m_dGamePlayingCtrl;
            // The retry fade is checked before the death chain. When the fade is over,
            // StartWaiting makes GameStartState.Execute send the waiting messages and show the
            // prep screen.
            if (data.currentGameRetryStates == GameRetryStates.WaitingRetryAni)
            {
                // The lose screen has faded: the fighters stand in place for a new round.
                if (data.m_TimeRegulator1.IsTimeEnd())
                {
                    data.m_TimeRegulator1.DisableRegulator();
                    data.currentGameRetryStates = GameRetryStates.Null;
                    data.currentWaitingTouchingStates = WaitingTouchingStates.StartWaiting;
                }
                return;
            }
            // Each step waits for the period that the previous step set. From the AI's death to
            // the win screen takes 1 + 1.5 + 2 = 4.5 seconds, and from the player's death to the
            // lose screen 1.5 + 2.5 = 4 seconds. AIDie_ShowWinUI and PlayerDie_WaitingRevival
            // match no case here, so at those steps the chain waits for a message.
            if (!data.m_TimeRegulator1.IsTimeEnd())
            {
                return;
            }
            switch (data.currentGameFinishedStates)
            {
                case GameFinishedStates.AIDie_PlayingHurtAni:
                    Send(entity, gamePlayingCtrl.AIPlayer.m_player.ID(), FSMMessageType.Finish_PlayDieAnimation);
                    data.m_TimeRegulator1.ResetPeriodTime(1.5f);
                    data.currentGameFinishedStates = GameFinishedStates.AIDie_PlayingDieAni;
                    break;
                case GameFinishedStates.AIDie_PlayingDieAni:
                    Send(entity, gamePlayingCtrl.MyControlPlayer.ID(), FSMMessageType.Finish_PlayWinAnimation);
                    data.m_TimeRegulator1.ResetPeriodTime(2f);
                    data.currentGameFinishedStates = GameFinishedStates.AIDie_PlayingWinAni;
                    break;
                case GameFinishedStates.AIDie_PlayingWinAni:
                    // The win screen ends the AI chain, so no further period is set.
                    data.m_TimeRegulator1.DisableRegulator();
                    UI_Manage.GetInstance().FindScreen<UI_FightingWinCtrl>().Show();
                    data.currentGameFinishedStates = GameFinishedStates.AIDie_ShowWinUI;
                    break;
                case GameFinishedStates.PlayerDie_PlayingReadyDieAni:
                    Send(entity, gamePlayingCtrl.MyControlPlayer.ID(), FSMMessageType.Finish_PlayDieAnimation);
                    Send(entity, gamePlayingCtrl.AIPlayer.m_player.ID(), FSMMessageType.Finish_PlayWinAnimation);
                    data.m_TimeRegulator1.ResetPeriodTime(2.5f);
                    data.currentGameFinishedStates = GameFinishedStates.PlayerDie_PlayingDieAni;
                    break;
                case GameFinishedStates.PlayerDie_PlayingDieAni:
                    data.m_TimeRegulator1.DisableRegulator();
                    // The revival offer; give-up and retry come back as messages.
                    UI_Manage.GetInstance().FindScreen<UI_FightingLoseMasterCtrl>().Show();
                    data.currentGameFinishedStates = GameFinishedStates.PlayerDie_WaitingRevival;
                    break;
            }
        }

        public override bool OnMessage(GamePlayingCtrlEntity entity, Telegram telegram)
        {
            GamePlayingCtrlEntityData data = entity.m_dGamePlayingCtrlEntityData;
            GamePlayingCtrl gamePlayingCtrl = entity.m_dGamePlayingCtrl;
            MyPlayerBase myPlayer = gamePlayingCtrl.MyPlayer.m_player;
            switch (telegram.msg)
            {
                case FSMMessageType.GameFightingDie:
                    // Later reports of the same death are ignored.
                    if (data.currentGameFinishedStates != GameFinishedStates.Null)
                    {
                        return true;
                    }
                    // The AI's blood is checked first, so if both fighters reach zero the round
                    // counts as the player's win.
                    if (gamePlayingCtrl.AIPlayer.m_player.GetCurrentBlood() <= 0)
                    {
                        data.AiWin = false;
                        GameDataSave.AddAchievementKillEnemy();
                        GameDataSave.AddDialyTaskKillEnemy();
                        Send(entity, gamePlayingCtrl.AIPlayer.m_player.ID(), FSMMessageType.GameFightingDie);
                        Send(entity, gamePlayingCtrl.MyControlPlayer.ID(), FSMMessageType.GameFingtingWin);
                        gamePlayingCtrl.GameOverSettlement(true);
                        // The AI's last hurt clip plays before it falls.
                        data.m_TimeRegulator1.ResetPeriodTime(1f);
                        data.currentGameFinishedStates = GameFinishedStates.AIDie_PlayingHurtAni;
                        return true;
                    }
                    // The fearless talent brings the player back once with part of the blood.
                    TalentAddPara talent = myPlayer.m_dMyPlayerBaseData.m_dPlayerProperties.talentAddPara;
                    // The draw lies between 0 and 1. With a fearlessProbability of 0.3, a draw of
                    // 0.25 revives the player and a draw of 0.6 does not. The finished state stays
                    // Null, so a later death is judged again from the start.
                    if (talent.fearlessOn && !talent.fearlessHasUsed && MyRange.GetRandomFloat(0f, 1f) <= talent.fearlessProbability)
                    {
                        myPlayer.TalentDieRecoverBlood();
                        return true;
                    }
                    // AiWin tells other code that this round went to the AI; the retry, restart
                    // and revival-end paths set it back to false.
                    data.AiWin = true;
                    Send(entity, gamePlayingCtrl.MyControlPlayer.ID(), FSMMessageType.GameFightingDie);
                    Send(entity, gamePlayingCtrl.AIPlayer.m_player.ID(), FSMMessageType.GameFingtingWin);
                    Send(entity, gamePlayingCtrl.MyControlPlayer.ID(), FSMMessageType.Finish_PlayReadyDieAnimation);
                    data.m_TimeRegulator1.ResetPeriodTime(1.5f);
                    data.currentGameFinishedStates = GameFinishedStates.PlayerDie_PlayingReadyDieAni;
                    return true;

                // From the lose screen, paid: full blood and shield, and the player gets up.
                case FSMMessageType.Finish_GameFightingRevival:
                    // Revival is accepted only while the lose screen waits for an answer, so a
                    // second tap or a late message does nothing.
                    if (data.currentGameFinishedStates != GameFinishedStates.PlayerDie_WaitingRevival)
                    {
                        return true;
                    }
                    myPlayer.SetCurrentBlood(myPlayer.GetMaxBlood());
                    // The shield count is refilled to its maximum as well, and the HUD is
                    // refreshed so the shown count matches.
                    myPlayer.m_dMyPlayerBaseData.m_dPlayerProperties.ShieldCurrentNumber = myPlayer.m_dMyPlayerBaseData.m_dPlayerProperties.ShieldNumber;
                    UI_Manage.GetInstance().uiFightingCreator.UpdateShieldNumber();
                    AudioController.GetInstance().PlaySound(AudioName.SFX_revival);
                    Send(entity, gamePlayingCtrl.MyControlPlayer.ID(), FSMMessageType.Finish_GameFightingRevival);
                    // PlayerDie_PlayingRevival waits for Finish_GameFightingRestartGame, which the
                    // player's die state sends when the revival clip ends.
                    data.currentGameFinishedStates = GameFinishedStates.PlayerDie_PlayingRevival;
                    return true;

                // From the player's die state when the revival clip ends: the fight goes on.
                case FSMMessageType.Finish_GameFightingRestartGame:
                    if (data.currentGameFinishedStates != GameFinishedStates.PlayerDie_PlayingRevival)
                    {
                        return true;
                    }
                    data.AiWin = false;
                    // Going back to Null reopens the GameFightingDie guard, so a later death
                    // starts a new chain.
                    data.currentGameFinishedStates = GameFinishedStates.Null;
                    GameStartState.SendToBoth(entity, FSMMessageType.GameFightingIdle);
                    return true;

                // From the lose screen: no revival, the round is lost.
                case FSMMessageType.Finish_GameFightingGiveUpRevival:
                    if (data.currentGameFinishedStates != GameFinishedStates.PlayerDie_WaitingRevival)
                    {
                        return true;
                    }
                    // Both fighters leave the fight, the loss is settled and the lose screen shows
                    // its final page. PlayerDie_GiveUp then makes every other lose-screen answer a
                    // no-op.
                    GameStartState.SendToBoth(entity, FSMMessageType.GameFingtingGiveUp);
                    gamePlayingCtrl.GameOverSettlement(false);
                    UI_Manage.GetInstance().FindScreen<UI_FightingLoseMasterCtrl>().ShowFinished();
                    data.currentGameFinishedStates = GameFinishedStates.PlayerDie_GiveUp;
                    return true;

                // From the lose screen: the same level again, from the prep screen.
                case FSMMessageType.GameFightingRetry:
                    if (data.currentGameFinishedStates != GameFinishedStates.PlayerDie_WaitingRevival)
                    {
                        return true;
                    }
                    // InitWaiting matches no case of GameStartState.Execute, so the start sequence
                    // stays idle during the one-second fade. After that second, Execute above
                    // switches to StartWaiting.
                    gamePlayingCtrl.RertyGame();
                    GameStartState.SendToBoth(entity, FSMMessageType.GameFightingRetry);
                    data.AiWin = false;
                    data.currentGameFinishedStates = GameFinishedStates.Null;
                    data.currentWaitingTouchingStates = WaitingTouchingStates.InitWaiting;
                    data.m_TimeRegulator1.ResetPeriodTime(1f);
                    data.currentGameRetryStates = GameRetryStates.WaitingRetryAni;
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Sends to one receiver only, unlike GameStartState.SendToBoth. The death chains use it
        /// because they address the winner and the loser with different messages.
        /// </summary>
        private static void Send(GamePlayingCtrlEntity entity, int receiver, FSMMessageType msg)
        {
            MessageDispatcher.GetInstance().DispatchMsg(entity.ID(), receiver, msg);
        }
    }
}
