/*
 * Puts the controlled player into the Move_Stance animation when this retry state is entered.
 * Execute and Exit do nothing, and OnMessage returns false for every telegram.
 */
using UnityEngine;
using MyControlPlayerStates;
using UnityEngine;
namespace MyControlPlayerStates{
	/// <summary>
	/// Player state: my control player retry
	/// </summary>
	internal class GameFightingRetryState : State<MyControlPlayer>{
		private static GameFightingRetryState instance;
		
		private GameFightingRetryState () {}
		
		
		/// <summary>
		/// Creates the shared instance on the first call and returns it after that.
		/// </summary>
		public static GameFightingRetryState GetInstance(){
			if(instance == null){
				instance = new GameFightingRetryState();
			}
			return instance;
		}
		public override void Enter (MyControlPlayer player)
		{
			player.m_dMyControlePlayerData.controlPlayer.animationCtrl.PlayAnimation(1f,animation_type.Move_Stance);
		}
		public override void Execute (MyControlPlayer player)
		{
			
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
