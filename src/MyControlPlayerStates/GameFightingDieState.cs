/*
 * Holds the controlled player after a loss and plays the finish sequence as messages arrive. Enter
 * parks the sub-state at WaitingMessage. OnMessage starts the dizzy stance, one of two death
 * animations with a delayed fall sound, or the revival animation with its effect. Execute only
 * watches the death and revival animations. When revival reaches 0.9 of its length, it asks the
 * game controller to restart the game and drops back to WaitingMessage.
 */
using UnityEngine;
using MyControlPlayerStates;
using UnityEngine;
namespace MyControlPlayerStates{
	/// <summary>
	/// Player state:my control player was die......
	/// </summary>
	internal class GameFightingDieState : State<MyControlPlayer>{
		private static GameFightingDieState instance;
		
		private GameFightingDieState () {}
		
		
		public static GameFightingDieState GetInstance(){
			if(instance == null){
				instance = new GameFightingDieState();
			}
			return instance;
		}
		public override void Enter (MyControlPlayer player)
		{
			// Nothing plays until a finish message sets a new sub-state.
			player.m_dMyControlePlayerData.currentFinishStates = FinishStates.WaitingMessage;
		}
		public override void Execute (MyControlPlayer player)
		{
			switch(player.m_dMyControlePlayerData.currentFinishStates){
			// WaitingMessage and PlayingReadyToDie do no work per frame; only messages move them
			// on.
			case FinishStates.WaitingMessage:
				break;
			case FinishStates.PlayingReadyToDie:
				break;
			case FinishStates.PlayingDie:
				// At 0.9 of the death animation the sub-state goes back to waiting, so Execute
				// stops checking it.
				if(player.m_dMyControlePlayerData.controlPlayer.animationCtrl.IsAnimationFinish(0.9f)){
					player.m_dMyControlePlayerData.currentFinishStates = FinishStates.WaitingMessage;
				}
				break;
			case FinishStates.PlayingRevival:
				// The restart request is sent once, because the sub-state leaves PlayingRevival
				// straight after.
				if(player.m_dMyControlePlayerData.controlPlayer.animationCtrl.IsAnimationFinish(0.9f)){
					//start the game...
					MessageDispatcher.GetInstance().DispatchMsg(player.ID(),
					                                            GamePlayingCtrl.GetInstance().m_dGPCEntity.ID(),FSMMessageType.Finish_GameFightingRestartGame);
					player.m_dMyControlePlayerData.currentFinishStates = FinishStates.WaitingMessage;
				}
				break;
			}
		}
		public override void Exit (MyControlPlayer player)
		{
		}
		public override bool OnMessage (MyControlPlayer player, Telegram telegram)
		{
			switch(telegram.msg){
			case FSMMessageType.Finish_PlayReadyDieAnimation:
				player.m_dMyControlePlayerData.currentFinishStates = FinishStates.PlayingReadyToDie;
				player.m_dMyControlePlayerData.controlPlayer.animationCtrl.PlayAnimation(1f,0.5f,
				                                                       animation_type.Move_Stance_Dizzy);
				return true;

			case FSMMessageType.Finish_PlayDieAnimation:
				player.m_dMyControlePlayerData.currentFinishStates = FinishStates.PlayingDie;	
				// Below 0.5 plays Death_b with the fall sound after 3.5 s, otherwise Death_Fall
				// with the sound after 1.2 s.
				if(MyRange.GetRandomFloat(0.0f,1.0f) < 0.5f){
					player.m_dMyControlePlayerData.controlPlayer.animationCtrl.PlayAnimation(1f,
					                                                                         animation_type.Death_b);
					AudioController.GetInstance().PlaySoundDelay(AudioName.SFX_fell,3.5f);
				}
				else{
					player.m_dMyControlePlayerData.controlPlayer.animationCtrl.PlayAnimation(1f,
					                                                                         animation_type.Death_Fall);
					AudioController.GetInstance().PlaySoundDelay(AudioName.SFX_fell,1.2f);
				}
				return true;
				//finish for revival
			case FSMMessageType.Finish_GameFightingRevival:
				// The revival effect runs for 3 s at Vector3.zero. This case ends with break, so
				// the method returns false for it.
				player.m_dMyControlePlayerData.currentFinishStates = FinishStates.PlayingRevival;
				
				animation_type  currentAnimationType = animation_type.Intro_03;
				
				PlayerShaderEffectsCtrl.GetInstance().TurnOnDefiniteTime(Effects.RevivalEffect,3f,Vector3.zero);
				player.m_dMyControlePlayerData.controlPlayer.animationCtrl.PlayAnimation(1f,currentAnimationType);
				break;
			}
			return false;
		}
	}
}
