/*
 * Handles the controlled player being hit by the AI. Enter plays one of two shouts at random,
 * counts the hit, flashes the screen red, picks a hurt animation from the AI's sword direction,
 * shakes the camera and subtracts the AI's damage, sending a die message to the game controller
 * when blood runs out. Execute then walks a sub-state kept in the player data. If a dodge was
 * under way, it first holds the dodge pose briefly, then plays the hurt animation, clears the
 * input pool once, and at half the animation sends either die or idle. Each further
 * Attacking_HurtTime re-enters this state through OnMessage.
 */
using UnityEngine;
using MyControlPlayerStates;
using InputDefinate;
using UnityEngine;
namespace MyControlPlayerStates{
	/// <summary>
	/// Player state:my control player be injuried.......
	/// </summary>
	internal class GameFightingBeinjuredState : State<MyControlPlayer>{
		/// <summary>
		/// One shared instance serves every player, so per-hit progress lives in
		/// player.m_dMyControlePlayerData, not in this object.
		/// </summary>
		private static GameFightingBeinjuredState instance;
		
		private GameFightingBeinjuredState () {}
		
		
		/// <summary>
		/// Creates the instance on the first call and returns that same object on later calls.
		/// </summary>
		public static GameFightingBeinjuredState GetInstance(){
			if(instance == null){
				instance = new GameFightingBeinjuredState();
			}
			return instance;
		}
		public override void Enter (MyControlPlayer player)
		{
			//play the injuried sound.........
			if(MyRange.GetRandomFloat(0.0f,1.0f) >0.5f){
				AudioController.GetInstance().PlaySound(AudioName.SFX_shout1_beAttacked);
			}
			else{
				AudioController.GetInstance().PlaySound(AudioName.SFX_shout2_beAttacked);
			}
			// Shared hit counter in the game logic data, raised once for each entry into this
			// state.
			GamePlayingCtrl.GetInstance().m_dGameLogicCtrlData.AttackBehurtNumber ++;
			UI_Manage.GetInstance().uiScreenEffect.ShowScreenEffect(ScreenColorEffect.Red_Deep);
			// Stored so Execute can play the same hurt animation later when a dodge delays it; the
			// choice depends on the AI's current sword direction.
			player.m_dMyControlePlayerData.currentAnimationType = player.m_dMyControlePlayerData.controlPlayer.m_player.GetMyBeHurtAnimaition(
				false,GamePlayingCtrl.GetInstance().AIPlayer.m_player.m_dMyPlayerBaseData.currentSwordDir);
			// Cleared here so PlayingBeinjuredAni empties the input pool exactly once for this
			// hit.
			player.m_dMyControlePlayerData.hasClearPool = false;
			// While a dodge animation runs, the hurt animation is not forced here; Execute's
			// AvoidBeinjuredInit case decides how to blend out of the dodge.
			if(player.m_dMyControlePlayerData.controlPlayer.m_player.IsPlayingAvoidAni()){
				player.m_dMyControlePlayerData.currentBeinjuredStates = BeinjuredStates.AvoidBeinjuredInit;
			}
			else{
				player.m_dMyControlePlayerData.currentBeinjuredStates = BeinjuredStates.PlayingBeinjuredAni;
				player.m_dMyControlePlayerData.controlPlayer.animationCtrl.PlayAnimationEnforce(1f,player.m_dMyControlePlayerData.currentAnimationType);
			}
			GamePlayingCtrl.GetInstance().mainCameraCtrl.SetCurrentCameraState(CameraState.Shake,CameraShakeType.MyBeHurt);
			// Damage comes from the AI's current attack type; when the subtraction reports Die,
			// the game controller entity is told and Enter stops.
			if(player.m_dMyControlePlayerData.controlPlayer.m_player.SubBloodIsDie(
				GamePlayingCtrl.GetInstance().AIPlayer.m_player.GetAIHurtBlood(GamePlayingCtrl.GetInstance().AIPlayer.m_player.m_dMyPlayerBaseData.currentAttackType),true) == SubBloodState.Die){
				MessageDispatcher.GetInstance().DispatchMsg(player.ID(),
				                                            GamePlayingCtrl.GetInstance().m_dGPCEntity.ID(),FSMMessageType.GameFightingDie);
				return;
			}
		}
		public override void Execute (MyControlPlayer player)
		{
			switch(player.m_dMyControlePlayerData.currentBeinjuredStates){
			case BeinjuredStates.AvoidBeinjuredInit:
				// The animation playing now tells whether the player is in the pressed phase of a
				// left or right dodge.
				animation_type  oriAniType = player.m_dMyControlePlayerData.controlPlayer.animationCtrl.GetCurrentAnimationType();
				switch(oriAniType){
					//if the control player is playing the dodge animation ,then wait for the key holding...
				case animation_type.Player_Dodge_Left_Downing:
					player.m_dMyControlePlayerData.controlPlayer.animationCtrl.PlayAnimation(1f,0.05f,animation_type.Player_Dodge_Left_Holding);
					// The holding pose plays for 0.08 s before the hurt animation replaces it in
					// WaitingPlayingAvoidHolding.
					player.m_dMyControlePlayerData.m_TimeWaitingTime.ResetPeriodTime(0.08f);
					player.m_dMyControlePlayerData.currentBeinjuredStates = BeinjuredStates.WaitingPlayingAvoidHolding;
					break;
				case animation_type.Player_Dodge_Right_Downing:
					player.m_dMyControlePlayerData.controlPlayer.animationCtrl.PlayAnimation(1f,0.05f,animation_type.Player_Dodge_Right_Holding);
					player.m_dMyControlePlayerData.m_TimeWaitingTime.ResetPeriodTime(0.08f);
					player.m_dMyControlePlayerData.currentBeinjuredStates = BeinjuredStates.WaitingPlayingAvoidHolding;
					break;
				// Any other animation means no dodge, so the stored hurt animation plays straight
				// away.
				default:
					player.m_dMyControlePlayerData.currentBeinjuredStates = BeinjuredStates.PlayingBeinjuredAni;
					player.m_dMyControlePlayerData.controlPlayer.animationCtrl.PlayAnimation(1f,0.5f,player.m_dMyControlePlayerData.currentAnimationType);
					break;
				}

				break;
			case BeinjuredStates.WaitingPlayingAvoidHolding:
				// Fires once the 0.08 s wait set above has run out.
				if(player.m_dMyControlePlayerData.m_TimeWaitingTime.IsTimeEnd()){
					player.m_dMyControlePlayerData.controlPlayer.animationCtrl.PlayAnimation(1f,0.5f,player.m_dMyControlePlayerData.currentAnimationType);
					player.m_dMyControlePlayerData.currentBeinjuredStates = BeinjuredStates.PlayingBeinjuredAni;
				}
				break;
			// Two checks on the same animation: the first clears input at 0.25 of its length, the
			// second ends the state at 0.5.
			case BeinjuredStates.PlayingBeinjuredAni:				
			
				//clear pool twice because in the logic ctrl ,there are two players
				//the other player can add the same input 
				if(!player.m_dMyControlePlayerData.hasClearPool &&
				   player.m_dMyControlePlayerData.controlPlayer.animationCtrl.IsAnimationFinish(0.25f)){
					player.m_dMyControlePlayerData.hasClearPool = true;
					InputPool.ClearPool();
				}
				// Blood is read again here, so a player at 0 or below goes to the die message and
				// anyone else returns to idle.
				if(player.m_dMyControlePlayerData.controlPlayer.animationCtrl.IsAnimationFinish(0.5f)){
					if(player.m_dMyControlePlayerData.controlPlayer.m_player.GetCurrentBlood() <= 0){
						MessageDispatcher.GetInstance().DispatchMsg(player.ID(),
						                                            GamePlayingCtrl.GetInstance().m_dGPCEntity.ID(),FSMMessageType.GameFightingDie);
					}
					else{
						MessageDispatcher.GetInstance().DispatchMsg(player.ID(),
						                                            player.ID(),FSMMessageType.GameFightingIdle);
					}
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
			// Each hurt-time message restarts this state, so Enter runs again and applies the new
			// hit's damage and effects.
			case FSMMessageType.Attacking_HurtTime:
				//this function can be called many times...
				MessageDispatcher.GetInstance().DispatchMsg(player.ID(),
				                                            player.ID(),FSMMessageType.GameFightingBeinjured);
				return true;
			}
			return false;
		}
	}
}
