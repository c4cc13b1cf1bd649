/*
 * Runs the sword-grind contest in which the player taps to beat the boss. Every frame, a touch
 * adds to tempNumberFlags. A 0.1 s opening pose leads to BossWinning, which lasts 2.5 s. Three
 * taps before that timer ends move to PlayerWinning for 1.5 s. At its end, two taps give
 * PlayerWin, otherwise BossMustWin for 0.5 s and then BossWin. Each turn is mirrored to the AI by
 * message. Both endings send idle to this player, after the react animation for a boss win or at
 * once for a player win.
 */
using UnityEngine;
using MyControlPlayerStates;
using InputDefinate;
/// <summary>
/// Player state:my control player was stalemate.......
/// </summary>
namespace  MyControlPlayerStates{
	internal class GameFightingStalemate : State<MyControlPlayer>{
		private static GameFightingStalemate instance;
		/// <summary>
		/// Timer length for BossWinning; the animation and the AI message use 0.5 less, so 2.5
		/// gives 2.0.
		/// </summary>
		private float BossWinningWaitingTime = 2.5f;
		/// <summary>
		/// Timer length for PlayerWinning; the animation and the AI message get 1.5 - 0.5 = 1.0.
		/// </summary>
		private float PlayerWinningWaitingTime = 1.5f;
		/// <summary>
		/// Used whole, with no 0.5 taken off, for the timer, the animation and the AI message.
		/// </summary>
		private float BossMustWinWaitTime = 0.5f;
		/// <summary>
		/// Taps needed during BossWinning to turn the grind toward the player.
		/// </summary>
		private int BossWin2PlayerWinNeedTaps = 3;
		/// <summary>
		/// Taps needed during PlayerWinning, counted from zero again after the switch.
		/// </summary>
		private int PlayerWining2WinNeedTaps = 2;
		private GameFightingStalemate () {}
		
		
		public static GameFightingStalemate GetInstance(){
			if(instance == null){
				instance = new GameFightingStalemate();
			}
			return instance;
		}
		public override void Enter (MyControlPlayer player)
		{
			player.m_dMyControlePlayerData.currentStalemateStates = StalemateStates.InitState;
			// This sets tempNumberFlags1, a separate field from the tap counter tempNumberFlags
			// that Execute reads.
			player.m_dMyControlePlayerData.tempNumberFlags1 = 1;
			AudioController.GetInstance().PlaySound(AudioName.SFX_sword_confrontation);
		}
		public override void Execute (MyControlPlayer player)
		{
			// Taps are counted before the switch and in every sub-state, so touches in the 0.1 s
			// opening also count toward the three. The pool is cleared after each counted touch.
			if(InputPool.FingerTouchDown){
				player.m_dMyControlePlayerData.tempNumberFlags ++;
				InputPool.ClearPool();
			}
			switch(player.m_dMyControlePlayerData.currentStalemateStates){
			case StalemateStates.InitState:
				//play the player win animation...
				player.m_dMyControlePlayerData.controlPlayer.animationCtrl.PlayAnimationEnforce(1f, 
					animation_type.SwordGrind_PlayerWinning);
				player.m_dMyControlePlayerData.m_TimeWaitingTime.ResetPeriodTime(0.1f);
				player.m_dMyControlePlayerData.currentStalemateStates = StalemateStates.WaitingPlayInitAni;

				break;
			case StalemateStates.WaitingPlayInitAni:
				// After the 0.1 s opening, the boss-winning phase starts and the camera shakes.
				if(player.m_dMyControlePlayerData.m_TimeWaitingTime.IsTimeEnd()){
					GamePlayingCtrl.GetInstance().mainCameraCtrl.SetCurrentCameraState(CameraState.Shake,CameraShakeType.Stalement);
					player.m_dMyControlePlayerData.controlPlayer.animationCtrl.PlayAnimation(1f,BossWinningWaitingTime-0.5f, 
						animation_type.SwordGrind_BossWinning);
					MessageDispatcher.GetInstance().DispatchMsg(player.ID(),
					    GamePlayingCtrl.GetInstance().AIPlayer.m_player.ID(),FSMMessageType.Stalemate_BossWinning,BossWinningWaitingTime-0.5f);
					player.m_dMyControlePlayerData.m_TimeWaitingTime.ResetPeriodTime(BossWinningWaitingTime);
					player.m_dMyControlePlayerData.currentStalemateStates = StalemateStates.BossWinning;
				}
				break;
			case StalemateStates.BossWinning:
				//transition the player winning....
				if(player.m_dMyControlePlayerData.tempNumberFlags >= BossWin2PlayerWinNeedTaps){
					player.m_dMyControlePlayerData.tempNumberFlags = 0;
					player.m_dMyControlePlayerData.currentStalemateStates = StalemateStates.PlayerWinning;
					player.m_dMyControlePlayerData.controlPlayer.animationCtrl.PlayAnimation(1f,PlayerWinningWaitingTime-0.5f, 
						animation_type.SwordGrind_PlayerWinning);
					player.m_dMyControlePlayerData.m_TimeWaitingTime.ResetPeriodTime(PlayerWinningWaitingTime);
					MessageDispatcher.GetInstance().DispatchMsg(player.ID(),
					                                            GamePlayingCtrl.GetInstance().AIPlayer.m_player.ID(),FSMMessageType.Stalemate_PlayerWinning,PlayerWinningWaitingTime-0.5f);
					return;
				}
				//transition the boss winning
				if(player.m_dMyControlePlayerData.m_TimeWaitingTime.IsTimeEnd())
				{
					player.m_dMyControlePlayerData.currentStalemateStates = StalemateStates.BossWin;
					GamePlayingCtrl.GetInstance().mainCameraCtrl.StopShake();
					AudioController.GetInstance().StopMusic(AudioName.SFX_sword_confrontation);
					AudioController.GetInstance().StopMusic(AudioName.SFX_shout2_beAttacked);
					player.m_dMyControlePlayerData.controlPlayer.animationCtrl.PlayAnimationEnforce(2f, 
					                                                                 animation_type.React_Special_01);
					MessageDispatcher.GetInstance().DispatchMsg(player.ID(),
					    GamePlayingCtrl.GetInstance().AIPlayer.m_player.ID(),FSMMessageType.Stalemate_BossWin);
				}

				break;
			case StalemateStates.PlayerWinning:
				if(player.m_dMyControlePlayerData.m_TimeWaitingTime.IsTimeEnd()){
					// Reached once the 1.5 s timer ends, so taps can pile up during the whole
					// phase. For example, two taps in time give PlayerWin, while one gives
					// BossMustWin.
					if(player.m_dMyControlePlayerData.tempNumberFlags >= PlayerWining2WinNeedTaps){
						player.m_dMyControlePlayerData.tempNumberFlags = 0;
						player.m_dMyControlePlayerData.currentStalemateStates = StalemateStates.PlayerWin;
						GamePlayingCtrl.GetInstance().mainCameraCtrl.StopShake();
						AudioController.GetInstance().PlaySound(AudioName.SFX_sword_confrontation);
						MessageDispatcher.GetInstance().DispatchMsg(player.ID(),
						                                            GamePlayingCtrl.GetInstance().AIPlayer.m_player.ID(),FSMMessageType.Stalemate_PlayerWin);
					}
					else{
						player.m_dMyControlePlayerData.currentStalemateStates = StalemateStates.BossMustWin;
						player.m_dMyControlePlayerData.controlPlayer.animationCtrl.PlayAnimation(1f,BossMustWinWaitTime, 
						                                                                         animation_type.SwordGrind_BossWinning);
						player.m_dMyControlePlayerData.m_TimeWaitingTime.ResetPeriodTime(BossMustWinWaitTime);
						MessageDispatcher.GetInstance().DispatchMsg(player.ID(),
						                                            GamePlayingCtrl.GetInstance().AIPlayer.m_player.ID(),FSMMessageType.Stalemate_BossWinning,BossMustWinWaitTime);
					}
				}
				break;
			case StalemateStates.BossMustWin:
				// After the 0.5 s last stretch the boss wins, with the same react animation as a
				// timeout in BossWinning.
				if(player.m_dMyControlePlayerData.m_TimeWaitingTime.IsTimeEnd()){
					player.m_dMyControlePlayerData.currentStalemateStates = StalemateStates.BossWin;
					GamePlayingCtrl.GetInstance().mainCameraCtrl.StopShake();
					AudioController.GetInstance().StopMusic(AudioName.SFX_sword_confrontation);
					AudioController.GetInstance().PlaySound(AudioName.SFX_shout2_beAttacked);
					player.m_dMyControlePlayerData.controlPlayer.animationCtrl.PlayAnimationEnforce(2f, 
					                                                                                animation_type.React_Special_01);
					MessageDispatcher.GetInstance().DispatchMsg(player.ID(),
					                                            GamePlayingCtrl.GetInstance().AIPlayer.m_player.ID(),FSMMessageType.Stalemate_BossWin);
				}
				break;
			case StalemateStates.BossWin:
				// Called with no argument, unlike the fractional checks used elsewhere.
				if(player.m_dMyControlePlayerData.controlPlayer.animationCtrl.IsAnimationFinish()){
					AudioController.GetInstance().StopMusic(AudioName.SFX_sword_confrontation);
					MessageDispatcher.GetInstance().DispatchMsg(player.ID(),player.ID(),FSMMessageType.GameFightingIdle);
				}
				break;
			case StalemateStates.PlayerWin:
				// Does not wait for an animation; the idle message goes out on the first frame of
				// PlayerWin.
				AudioController.GetInstance().StopMusic(AudioName.SFX_sword_confrontation);
				AudioController.GetInstance().PlaySound(AudioName.SFX_enemyShout2_beAttacked);
				MessageDispatcher.GetInstance().DispatchMsg(player.ID(),player.ID(),FSMMessageType.GameFightingIdle);
				break;
			}
		}
		public override void Exit (MyControlPlayer player)
		{
		}
		public override bool OnMessage (MyControlPlayer player, Telegram telegram)
		{
			switch(telegram.msg){
			// A hit during the grind moves the player into the injured state.
			case FSMMessageType.Attacking_HurtTime:
				MessageDispatcher.GetInstance().DispatchMsg(player.ID(),
				                                            player.ID(),FSMMessageType.GameFightingBeinjured);
				return true;
			}
			return false;
		}
	}
}
