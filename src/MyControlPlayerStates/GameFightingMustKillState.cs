/*
 * Runs the controlled player's special finishing attack as a three-step sub-state. Enter adds to
 * the daily task and achievement counters. InitState tells the AI, resets the button, plays
 * Attack_Super, shows a 3 s effect and clears input. BeforeEffect, at 0.3 of the animation, plays
 * the hit sound and shakes the camera, tells the AI to react and subtracts must-kill damage from
 * it, sending die to the game controller if that kills it. AfterEffect, at 0.6, makes the AI dizzy
 * and switches this player straight to idle.
 */
using UnityEngine;
using MyControlPlayerStates;
using UnityEngine;
namespace MyControlPlayerStates{
	/// <summary>
	/// Player state:my control player must kill...
	/// </summary>
	internal class GameFightingMustKillState : State<MyControlPlayer>{
		private static GameFightingMustKillState instance;

		private GameFightingMustKillState (){}


		public static GameFightingMustKillState GetInstance(){
			if(instance == null){
				instance = new GameFightingMustKillState();
			}
			return instance;
		}
		public override void Enter (MyControlPlayer player)
		{
			// Starts the sub-state at InitState so each entry replays the whole attack from the
			// start.
			player.m_dMyControlePlayerData.currentMustKillStates = MustKillStates.InitState;
			GameDataSave.AddDialyTaskMustKill();
			GameDataSave.AddAchievementMustKill();
		}
		public override void Execute (MyControlPlayer player)
		{
			switch(player.m_dMyControlePlayerData.currentMustKillStates){
			case MustKillStates.InitState:
				// The sender here is the inner m_player's ID, not player.ID().
				MessageDispatcher.GetInstance().DispatchMsg(player.m_dMyControlePlayerData.controlPlayer.m_player.ID(),
					GamePlayingCtrl.GetInstance().AIPlayer.m_player.ID(),FSMMessageType.GameFightingMustKill);
				UI_Manage.GetInstance().uiFightingCreator.GetMustKillCtrl().ResetMustKillButton();
				// Plays Attack_Super at speed 1.5, so the 0.3 and 0.6 checkpoints below arrive
				// sooner than at normal speed.
				player.m_dMyControlePlayerData.controlPlayer.animationCtrl.PlayAnimation(1.5f, 0.1f,animation_type.Attack_Super);
				PlayerShaderEffectsCtrl.GetInstance().TurnOnDefiniteTime(Effects.MustKillEffect,3.0f,Vector3.zero);
				// Clears any queued input so touches made before the attack do not act once it
				// ends.
				InputPool.ClearPool();
				player.m_dMyControlePlayerData.currentMustKillStates = MustKillStates.BeforeEffect;
				break;
			case MustKillStates.BeforeEffect:
				if(player.m_dMyControlePlayerData.controlPlayer.animationCtrl.IsAnimationFinish(0.3f)){
					AudioController.GetInstance().PlaySound(AudioName.SFX_superHit);
					GamePlayingCtrl.GetInstance().mainCameraCtrl.SetCurrentCameraState(CameraState.Shake,CameraShakeType.MustKill);
					MessageDispatcher.GetInstance().DispatchMsg(player.m_dMyControlePlayerData.controlPlayer.m_player.ID(),
						GamePlayingCtrl.GetInstance().AIPlayer.m_player.ID(),FSMMessageType.MustKill_BeHurtReact);
					// Must-kill damage comes from this player's hurt table. On Die, the return
					// leaves the sub-state at BeforeEffect, and AfterEffect never runs.
					if(GamePlayingCtrl.GetInstance().AIPlayer.m_player.SubBloodIsDie(player.m_dMyControlePlayerData.controlPlayer.m_player.GetMyHurtBlood(MyHurtType.MustKillHurt),false,true) == SubBloodState.Die){
						MessageDispatcher.GetInstance().DispatchMsg(player.ID(),
						                                            GamePlayingCtrl.GetInstance().m_dGPCEntity.ID(),FSMMessageType.GameFightingDie);
						return;
					}
					player.m_dMyControlePlayerData.currentMustKillStates = MustKillStates.AfterEffect;
				}
				break;
			case MustKillStates.AfterEffect:
				if(player.m_dMyControlePlayerData.controlPlayer.animationCtrl.IsAnimationFinish(0.6f)){
					MessageDispatcher.GetInstance().DispatchMsg(player.m_dMyControlePlayerData.controlPlayer.m_player.ID(),
						GamePlayingCtrl.GetInstance().AIPlayer.m_player.ID(),FSMMessageType.GameFightingDizzy);
					// Changes state directly through the FSM instead of sending a GameFightingIdle
					// message as the other states do.
					player.GetFSM().ChangeState(GameFightingIdleState.GetInstance());
				}

				break;
			}

		}
		public override void Exit (MyControlPlayer player)
		{
		}
		public override bool OnMessage (MyControlPlayer player, Telegram telegram)
		{
			return false;
		}
	}
}
