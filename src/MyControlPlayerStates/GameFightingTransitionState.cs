/*
 * Drives the controlled player's part of the pre-fight transition. Messages from outside and
 * timers in Execute take turns moving the sub-state on. Transition_Init sets up the skip UI, a
 * black fade and a 0.2 s timer. After that, ResetPos tells the AI to play, moves the camera and
 * plays Transition_02. Transition_PlayerMove starts a second 0.2 s fade, then the camera moves to
 * the fighting position. At 0.95 of the animation, the player takes up its stance and notifies the
 * AI. Transition_Finished, or the give-up path after its own 0.2 s wait, shows the fighting window
 * and sends idle. Both paths share the timer m_TimeRegualor1.
 */
using UnityEngine;
using MyControlPlayerStates;
using InputDefinate;
using UnityEngine;
namespace MyControlPlayerStates{
	/// <summary>
	/// Player state:my control player transition for playing...
	/// </summary>
	internal class GameFightingTransitionState : State<MyControlPlayer>{
		private static GameFightingTransitionState instance;
		
		private GameFightingTransitionState () {}
		
		
		public static GameFightingTransitionState GetInstance(){
			if(instance == null){
				instance = new GameFightingTransitionState();
			}
			return instance;
		}
		public override void Enter (MyControlPlayer player)
		{
			// The state waits here, doing nothing, until a Transition_Init message arrives.
			player.m_dMyControlePlayerData.currentTransitionState = GameFightingTransitionStates.WaitAniFinish;

		}
		public override void Execute (MyControlPlayer player)
		{
			switch(player.m_dMyControlePlayerData.currentTransitionState){
			case GameFightingTransitionStates.WaitAniFinish:
				
				break;
			case GameFightingTransitionStates.InitState:
				// Runs for a single frame: it shows the skip UI and black fade, then starts the
				// 0.2 s timer checked in ResetPos.
				UI_Manage.GetInstance().uiFightingCreator.ShowCurrentWindow(UIPlayingCurrentWindow.SkipUI);
				UI_Manage.GetInstance().uiScreenEffect.ShowScreenEffect(ScreenColorEffect.Black_AppearQuickDisappSlow);
				player.m_dMyControlePlayerData.currentTransitionState = GameFightingTransitionStates.ResetPos;
				player.m_dMyControlePlayerData.m_TimeRegualor1.ResetPeriodTime(0.2f);
				break;
			case GameFightingTransitionStates.ResetPos:
				if(player.m_dMyControlePlayerData.m_TimeRegualor1.IsTimeEnd()){
					player.m_dMyControlePlayerData.currentTransitionState = GameFightingTransitionStates.PlayTransitionState;
					// The AI is told to play its transition animation on the same frame that this
					// player starts Transition_02.
					MessageDispatcher.GetInstance().DispatchMsg(player.ID(),
					    GamePlayingCtrl.GetInstance().AIPlayer.m_player.ID(),FSMMessageType.Transition_ReadPlayAni);
					GamePlayingCtrl.GetInstance().mainCameraCtrl.SetCameraPosAndAngle(CameraPos.TransitionPos);
					player.m_dMyControlePlayerData.controlPlayer.animationCtrl.PlayAnimationEnforce(1f,animation_type.Transition_02);
				}
				break;
			// Idle until Transition_PlayerMove or Transition_GiveUp arrives.
			case GameFightingTransitionStates.PlayTransitionState:
				
				break;
			case GameFightingTransitionStates.PlayerWaitingToMove:
				if(player.m_dMyControlePlayerData.m_TimeRegualor1.IsTimeEnd()){
					// The regulator is disabled after use, so the camera move happens only once.
					player.m_dMyControlePlayerData.m_TimeRegualor1.DisableRegulator();
					Debug.Log("GamePlayingCtrl.GetInstance().mainCameraCtrl.SetCameraPosAndAngle(CameraPos.FightingPos);");
					GamePlayingCtrl.GetInstance().mainCameraCtrl.SetCameraPosAndAngle(CameraPos.FightingPos);
					player.m_dMyControlePlayerData.currentTransitionState = GameFightingTransitionStates.PlayerMoveToFightingPos;
				}
				break;
			case GameFightingTransitionStates.PlayerMoveToFightingPos:
				// At 0.95 of the move animation the player settles into Move_Stance and waits in
				// WaitingFinish for Transition_Finished.
				if(player.m_dMyControlePlayerData.controlPlayer.animationCtrl.IsAnimationFinish(0.95f)){
					player.m_dMyControlePlayerData.currentTransitionState = GameFightingTransitionStates.WaitingFinish;
					player.m_dMyControlePlayerData.controlPlayer.animationCtrl.PlayAnimation(1f,animation_type.Move_Stance);
					MessageDispatcher.GetInstance().DispatchMsg(player.ID(),
					    GamePlayingCtrl.GetInstance().AIPlayer.m_player.ID(),FSMMessageType.Transition_WaitingFinish);
					
				}
				break;
			case GameFightingTransitionStates.WaitingFinish:

				break;
			case GameFightingTransitionStates.TouchedGiveUpTransition:
				// Reached only through Transition_GiveUp, which started a 0.2 s timer.
				if(player.m_dMyControlePlayerData.m_TimeRegualor1.IsTimeEnd()){
					player.m_dMyControlePlayerData.controlPlayer.animationCtrl.PlayAnimationEnforce(1f,animation_type.Move_Stance);
					Debug.Log("case GameFightingTransitionStates.TouchedGiveUpTransition:SetCameraPosAndAngle(CameraPos.FightingPos)");
					GamePlayingCtrl.GetInstance().mainCameraCtrl.SetCameraPosAndAngle(CameraPos.FightingPos);
					// The AI is sent Transition_Finished here, while the normal path expects that
					// message to come in from outside.
					MessageDispatcher.GetInstance().DispatchMsg(player.ID(),
					                                            GamePlayingCtrl.GetInstance().AIPlayer.m_player.ID(),FSMMessageType.Transition_Finished);
					UI_Manage.GetInstance().uiFightingCreator.ShowCurrentWindow(UIPlayingCurrentWindow.FightingWindow);
					MessageDispatcher.GetInstance().DispatchMsg(player.ID(),player.ID(),FSMMessageType.GameFightingIdle);
				}
				break;
			}
		}
		public override void Exit (MyControlPlayer player)
		{

		}
		public override bool OnMessage (MyControlPlayer player, Telegram telegram)
		{
			// Every case breaks to return false, even those that act on the message.
			switch(telegram.msg){
			case FSMMessageType.Transition_Init:
				player.m_dMyControlePlayerData.currentTransitionState = GameFightingTransitionStates.InitState;
				break;
			case FSMMessageType.Transition_PlayerMove:
				player.m_dMyControlePlayerData.currentTransitionState = GameFightingTransitionStates.PlayerWaitingToMove;
				UI_Manage.GetInstance().uiScreenEffect.ShowScreenEffect(ScreenColorEffect.Black_AppearQuickDisappSlow);
				// Starts the 0.2 s wait that PlayerWaitingToMove checks before moving the camera.
				player.m_dMyControlePlayerData.m_TimeRegualor1.ResetPeriodTime(0.2f);
				break;
			case FSMMessageType.Transition_Finished:
				UI_Manage.GetInstance().uiFightingCreator.ShowCurrentWindow(UIPlayingCurrentWindow.FightingWindow);
				MessageDispatcher.GetInstance().DispatchMsg(player.ID(),player.ID(),FSMMessageType.GameFightingIdle);
				break;
			case FSMMessageType.Transition_GiveUp:
				AudioController.GetInstance().StopSound(AudioName.SFX_knock_armor);
				UI_Manage.GetInstance().uiScreenEffect.ShowScreenEffect(ScreenColorEffect.Black_AppearQuickDisappSlow);
				UI_Manage.GetInstance().uiFightingCreator.ShowCurrentWindow(UIPlayingCurrentWindow.ShowNothing);
				// Starts the 0.2 s wait, under the fade, before TouchedGiveUpTransition restores
				// the stance and camera.
				player.m_dMyControlePlayerData.m_TimeRegualor1.ResetPeriodTime(0.2f);
				player.m_dMyControlePlayerData.currentTransitionState = GameFightingTransitionStates.TouchedGiveUpTransition;
				// Forwards the give-up to the AI so both players leave the transition together.
				MessageDispatcher.GetInstance().DispatchMsg(player.ID(),
				                                            GamePlayingCtrl.GetInstance().AIPlayer.m_player.ID(),FSMMessageType.Transition_GiveUp);
				break;
			}
			return false;
		}
	}
}
