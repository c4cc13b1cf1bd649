using System;
using System.IO;
using UnityEngine;
using Xunit;

/// <summary>
/// The fight scene made the way the arena scene makes it: the loading scene's persistent objects,
/// then GameplacePrefab/GameCTRL (with the tutorial switch, the effects and the swipe recognizer),
/// all from the host's tables, on a fresh save file, stepped until both fighters' models are built.
/// </summary>
static class FightScene
{
	/// <summary>Level 1-1-2 by default: the first level is the tutorial, which stops for the HUD's prompts.</summary>
	public static GamePlayingCtrl Start(int level = 50101002)
	{
		ShellScene.Start();
		GameDataSave.SaveCurrentBattleLevelID(level);
		// The loading scene shows its screen while the fight loads.
		UI_Manage.GetInstance().uiGameLoading.Show(GameLoadingType.LoadingScene, null);
		UnityEngine.Object.Instantiate(Resources.Load(ResourceString.GamePlaceName));
		GamePlayingCtrl ctrl = GamePlayingCtrl.GetInstance();
		Assert.True(RunUntil(() => ctrl.MyPlayer.m_dPlayerData.playerGeneratePara.isFinish && ctrl.AIPlayer.m_dPlayerData.playerGeneratePara.isFinish));
		return ctrl;
	}

	/// <summary>
	/// Start, then the prep screen's Battle, stepped until the player's round begins (fight idle).
	/// </summary>
	public static GamePlayingCtrl Battle()
	{
		GamePlayingCtrl ctrl = Start();
		Assert.True(RunUntil(() => MonoInstance<UI_FightingReady>.instance != null && MonoInstance<UI_FightingReady>.instance.IsShowing()));
		EngineHost.Step();
		Assert.True(UICamera.Click(MonoInstance<UI_FightingReady>.instance.buttonBattle.gameObject));
		Assert.True(RunUntil(() => ctrl.MyControlPlayer.GetFSM().GetCurrentState().GetType().Name == "GameFightingIdleState"));
		return ctrl;
	}

	/// <summary>
	/// Steps frames until the condition holds (at most 60 s of game time).
	/// </summary>
	public static bool RunUntil(Func<bool> done)
	{
		return ShellScene.RunUntil(done, 60);
	}
}

[Collection("Engine")]
public class FightTests
{
	[Fact]
	public void TelegramReachesOnlyItsReceiver()
	{
		GamePlayingCtrlEntity first = new GamePlayingCtrlEntity(null);
		GamePlayingCtrlEntity second = new GamePlayingCtrlEntity(null);

		MessageDispatcher.GetInstance().DispatchMsg(MessageDispatcher.SENDER_ID_IRRELEVANT, second.ID(), FSMMessageType.WaitingTouchFightingState);
		// An id nobody holds is dropped.
		MessageDispatcher.GetInstance().DispatchMsg(MessageDispatcher.SENDER_ID_IRRELEVANT, MyBaseGameEntity.GetNextValidID() + 1, FSMMessageType.WaitingTouchFightingState);

		Assert.Equal(WaitingTouchingStates.StartWalk, second.m_dGamePlayingCtrlEntityData.currentWaitingTouchingStates);
		Assert.Equal(WaitingTouchingStates.InitWaiting, first.m_dGamePlayingCtrlEntityData.currentWaitingTouchingStates);
	}

	[Fact]
	public void AIAttacksWithTheKindAtTheHeadOfItsQueue()
	{
		GamePlayingCtrl ctrl = FightScene.Start();
		MyPlayerBase ai = ctrl.AIPlayer.m_player;
		ai.ClearAttackAnimation();
		ai.m_dMyPlayerBaseData.listAttackAnimation.AddRange(new[] { animation_type.Attack_Big_Center, animation_type.Attack_Small_Left });
		ai.m_dMyPlayerBaseData.listAttackAnimationKind.AddRange(new[] { AnimationKind.SpecialAttack, AnimationKind.CombineAttack });
		ai.m_dMyPlayerBaseData.listAttackAniWaitTime.AddRange(new[] { 0f, 0f });

		MessageDispatcher.GetInstance().DispatchMsg(ai.ID(), ai.ID(), FSMMessageType.GameFightingAttack);
		Assert.Equal("GameFightingSpecialAttack", ai.m_dMyPlayerBaseData.m_pSubMathchine.GetCurrentState().GetType().Name);

		// Back to idle the special attack leaves the queue; a combination's part is a normal attack.
		MessageDispatcher.GetInstance().DispatchMsg(ai.ID(), ai.ID(), FSMMessageType.GameFightingIdle);
		MessageDispatcher.GetInstance().DispatchMsg(ai.ID(), ai.ID(), FSMMessageType.GameFightingAttack);
		Assert.Equal("GameFightingNormalAttack", ai.m_dMyPlayerBaseData.m_pSubMathchine.GetCurrentState().GetType().Name);
		Assert.Single(ai.m_dMyPlayerBaseData.listAttackAnimation);
	}

	[Fact]
	public void DamageRules()
	{
		GamePlayingCtrl ctrl = FightScene.Start();
		MyPlayerBase me = ctrl.MyPlayer.m_player;
		MyPlayerBase ai = ctrl.AIPlayer.m_player;
		int attack = me.m_dMyPlayerBaseData.m_dPlayerProperties.attackNormalHurt;

		// A sure crit doubles a normal blow.
		me.m_dMyPlayerBaseData.m_dPlayerProperties.crit = 1f;
		Assert.Equal(2 * attack, me.GetMyHurtBlood(MyHurtType.NormalHurt));

		// Out of reach the AI loses nothing.
		int full = ai.GetMaxBlood();
		ctrl.AIPlayer.SetPosition(new Vector3(0f, 0f, -30f));
		Assert.Equal(SubBloodState.NoHurt_TooFar, ai.SubBloodIsDie(10, false));
		Assert.Equal(full, ai.GetCurrentBlood());
		ctrl.AIPlayer.SetPosition(GameRegionPos.AIFightingPos);

		// Crossing 1 - AITransitionRadio of the blood starts the cutscene; a blow past the rest
		// stops at 0 and kills.
		int toLine = full - (int)(full * (1f - ParamLoader.AITransitionRadio));
		Assert.Equal(SubBloodState.Transition, ai.SubBloodIsDie(toLine, false));
		Assert.Equal(SubBloodState.Die, ai.SubBloodIsDie(full * 2, false));
		Assert.Equal(0, ai.GetCurrentBlood());
	}

	/// <summary>
	/// Left, right, left typed in one swipe command while the AI stands stunned: the third swing is
	/// the big attack.
	/// </summary>
	[Fact]
	public void ThreeAlternatingSwipesMakeTheBigAttack()
	{
		GamePlayingCtrl ctrl = FightScene.Battle();
		MessageDispatcher.GetInstance().DispatchMsg(ctrl.AIPlayer.m_player.ID(), ctrl.AIPlayer.m_player.ID(), FSMMessageType.GameFightingDizzy);

		Host.Execute("swipe left right left");
		Assert.True(ctrl.MyControlPlayer.m_dMyControlePlayerData.isContinueAttack);
	}

	/// <summary>
	/// A parry's blade lock, as MyPlayerBase starts it: the AI takes the clip of the side that is
	/// pushing, first the boss, then the player after three taps.
	/// </summary>
	[Fact]
	public void BladeLockPosesFollowWhoIsPushing()
	{
		GamePlayingCtrl ctrl = FightScene.Battle();
		MyPlayerBase ai = ctrl.AIPlayer.m_player;
		MessageDispatcher.GetInstance().DispatchMsg(ai.ID(), ai.ID(), FSMMessageType.GameFightingStalemate);
		MessageDispatcher.GetInstance().DispatchMsg(ai.ID(), ctrl.MyControlPlayer.ID(), FSMMessageType.GameFightingStalemate);
		MyControlePlayerData me = ctrl.MyControlPlayer.m_dMyControlePlayerData;

		Assert.True(FightScene.RunUntil(() => me.currentStalemateStates == StalemateStates.BossWinning));
		Assert.Equal("SwordGrind_BossWinning", ai.m_Player.animationCtrl.currentAnimationStr);
		for (int i = 0; i < 3; i++)
		{
			EngineHost.SetMouse(new Vector3(640, 360, 0), true);
			EngineHost.Step();
			EngineHost.SetMouse(new Vector3(640, 360, 0), false);
			EngineHost.Step();
		}
		Assert.Equal(StalemateStates.PlayerWinning, me.currentStalemateStates);
		Assert.Equal("SwordGrind_PlayerWinning", ai.m_Player.animationCtrl.currentAnimationStr);
	}

	/// <summary>
	/// Walk-in, the prep screen's Battle, then left and right swipes fed through Input every half
	/// second until one fighter falls: the round ends on the win or the revival screen, and only a
	/// win counts a kill.
	/// </summary>
	[Fact]
	public void ScriptedFightReachesAResult()
	{
		GamePlayingCtrl ctrl = FightScene.Start();

		Assert.True(FightScene.RunUntil(() => MonoInstance<UI_FightingReady>.instance != null && MonoInstance<UI_FightingReady>.instance.IsShowing()));
		EngineHost.Step();
		Assert.True(UICamera.Click(MonoInstance<UI_FightingReady>.instance.buttonBattle.gameObject));

		GamePlayingCtrlEntityData data = ctrl.m_dGPCEntity.m_dGamePlayingCtrlEntityData;
		Vector3 centre = new Vector3(640, 360, 0);
		for (int i = 0; i < 30 * 180 && data.currentGameFinishedStates == GameFinishedStates.Null; i++)
		{
			Vector3 end = centre + new Vector3((i / 15) % 2 == 0 ? -300 : 300, 0, 0);
			switch (i % 15)
			{
				case 0: EngineHost.SetMouse(centre, true); break;
				case 1: EngineHost.SetMouse(end, true); break;
				case 2: EngineHost.SetMouse(end, false); break;
			}
			EngineHost.Step();
		}
		Assert.True(FightScene.RunUntil(() => data.currentGameFinishedStates == GameFinishedStates.PlayerDie_WaitingRevival
			|| data.currentGameFinishedStates == GameFinishedStates.AIDie_ShowWinUI));
		Assert.Equal(data.AiWin ? 0 : 1, GameDataSave.ReadAchievementKillEnemy());
	}
}
