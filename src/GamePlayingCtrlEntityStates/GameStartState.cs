namespace GamePlayingCtrlEntityStates
{
    /// <summary>
    /// The round before the blows: both fighters walk in (or, on a retried round, stand in place),
    /// the prep screen shows once both stand ready, and Battle lets the AI taunt and then starts
    /// the fight with GameFightingIdle to both. Entered from the entity's constructor inside
    /// GamePlayingCtrl.Awake, before the fighters exist; its Execute runs only once loading is over,
    /// since GamePlayingCtrl.Update holds the game FSM back until then.
    /// </summary>
    public class GameStartState : State<GamePlayingCtrlEntity>
    {
        private static GameStartState instance;
        private GameStartState() { }
        public static GameStartState GetInstance()
        {
            if (instance == null)
            {
                instance = new GameStartState();
            }
            return instance;
        }

        public override void Enter(GamePlayingCtrlEntity entity)
        {
            entity.m_dGamePlayingCtrlEntityData.m_dCurrentState = this;
            entity.m_dGamePlayingCtrlEntityData.currentWaitingTouchingStates = WaitingTouchingStates.InitWaiting;
            entity.m_dGamePlayingCtrlEntityData.currentGameFinishedStates = GameFinishedStates.Null;
            entity.m_dGamePlayingCtrlEntityData.currentGameRetryStates = GameRetryStates.Null;
            entity.m_dGamePlayingCtrlEntityData.AiWin = false;
        }

        public override void Execute(GamePlayingCtrlEntity entity)
        {
            GamePlayingCtrlEntityData data = entity.m_dGamePlayingCtrlEntityData;
            switch (data.currentWaitingTouchingStates)
            {
                case WaitingTouchingStates.StartWalk:
                    SendToBoth(entity, FSMMessageType.WaitingTouchFightingState);
                    SendToBoth(entity, FSMMessageType.WaitingTouchFightingState_PlayWalkAni);
                    data.currentWaitingTouchingStates = WaitingTouchingStates.WalkToDes;
                    break;
                case WaitingTouchingStates.StartWaiting:
                    SendToBoth(entity, FSMMessageType.WaitingTouchFightingState);
                    SendToBoth(entity, FSMMessageType.WaitingTouchFightingState_PlayWaitingAni);
                    ShowFightingReady(entity);
                    break;
                case WaitingTouchingStates.ClickedBattle:
                    // The fight starts once the AI's taunt has played.
                    if (data.m_TimeRegulator1.IsTimeEnd())
                    {
                        data.m_TimeRegulator1.DisableRegulator();
                        entity.m_dGamePlayingCtrl.mainCameraCtrl.SetCameraPosAndAngle(CameraPos.FightingPos);
                        SendToBoth(entity, FSMMessageType.GameFightingIdle);
                        data.currentWaitingTouchingStates = WaitingTouchingStates.Fighting;
                    }
                    break;
            }
        }

        public override bool OnMessage(GamePlayingCtrlEntity entity, Telegram telegram)
        {
            GamePlayingCtrlEntityData data = entity.m_dGamePlayingCtrlEntityData;
            switch (telegram.msg)
            {
                // Sent by GamePlayingCtrl.Start ("i play first"); acted on by Execute after loading.
                case FSMMessageType.WaitingTouchFightingState:
                    data.currentWaitingTouchingStates = WaitingTouchingStates.StartWalk;
                    return true;
                case FSMMessageType.WaitingTouchFightingState_ArriveDes:
                    if (data.currentWaitingTouchingStates == WaitingTouchingStates.WalkToDes)
                    {
                        data.currentWaitingTouchingStates = WaitingTouchingStates.OneArriveDes;
                    }
                    else if (data.currentWaitingTouchingStates == WaitingTouchingStates.OneArriveDes)
                    {
                        ShowFightingReady(entity);
                    }
                    return true;
                // From the prep screen's Battle button.
                case FSMMessageType.WaitingTouchFightingState_ClickedBattle:
                    if (data.currentWaitingTouchingStates != WaitingTouchingStates.WaitingClickBattle)
                    {
                        return true;
                    }
                    SendToBoth(entity, FSMMessageType.WaitingTouchFightingState_ClickedBattle);
                    Player ai = entity.m_dGamePlayingCtrl.AIPlayer;
                    data.m_TimeRegulator1.ResetPeriodTime(ai.animationCtrl.GetCurrentAnimationLengthTime() / ai.animationCtrl.GetCurrentAnimationSpeed());
                    AudioController.GetInstance().StopMusic(AudioName.Music_background_prepareBattle);
                    GamePlayingCtrl.GetInstance().PlayFightingAudio();
                    data.currentWaitingTouchingStates = WaitingTouchingStates.ClickedBattle;
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Both fighters stand in their places and the prep screen shows.
        /// </summary>
        private void ShowFightingReady(GamePlayingCtrlEntity entity)
        {
            SendToBoth(entity, FSMMessageType.WaitingTouchFightingState_WaitingClickBattle);
            UI_Manage.GetInstance().uiFightingReadyCreator.Show();
            entity.m_dGamePlayingCtrlEntityData.currentWaitingTouchingStates = WaitingTouchingStates.WaitingClickBattle;
        }

        /// <summary>
        /// Sends a message to the player's controller and to the AI knight.
        /// </summary>
        public static void SendToBoth(GamePlayingCtrlEntity entity, FSMMessageType msg)
        {
            MessageDispatcher.GetInstance().DispatchMsg(entity.ID(), entity.m_dGamePlayingCtrl.MyControlPlayer.ID(), msg);
            MessageDispatcher.GetInstance().DispatchMsg(entity.ID(), entity.m_dGamePlayingCtrl.AIPlayer.m_player.ID(), msg);
        }
    }
}
