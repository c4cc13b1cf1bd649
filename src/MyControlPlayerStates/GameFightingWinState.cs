/*
 * Plays the Attack_Super animation when the winning player receives Finish_PlayWinAnimation.
 * Enter, Execute and Exit do nothing.
 */
using UnityEngine;
using MyControlPlayerStates;
using UnityEngine;
namespace MyControlPlayerStates{
	/// <summary>
	/// Player state:during the the playing,the player wining
	/// </summary>
	internal class GameFightingWinState : State<MyControlPlayer>{
		private static GameFightingWinState instance;
		
		private GameFightingWinState () {}
		
		
		/// <summary>
		/// Creates the shared instance on the first call and returns it after that.
		/// </summary>
		public static GameFightingWinState GetInstance(){
			if(instance == null){
				instance = new GameFightingWinState();
			}
			return instance;
		}
		public override void Enter (MyControlPlayer player)
		{

		}
		public override void Execute (MyControlPlayer player)
		{
			
		}
		public override void Exit (MyControlPlayer player)
		{
		}
		public override bool OnMessage (MyControlPlayer player, Telegram telegram)
		{
			switch(telegram.msg){
			case FSMMessageType.Finish_PlayWinAnimation:
				player.m_dMyControlePlayerData.controlPlayer.animationCtrl.PlayAnimation(1f,animation_type.Attack_Super);
				// Returns true only for this message; all others fall through to false.
				return true;
			}
			return false;
		}
	}
}
