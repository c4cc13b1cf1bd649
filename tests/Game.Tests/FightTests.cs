using System;
using System.IO;
using UnityEngine;
using Xunit;

/// <summary>
/// The fight scene made the way the arena scene makes it: the loading scene's persistent objects,
/// then the fight's own (the tutorial switch, the effects, GameplacePrefab/GameCTRL), on a fresh
/// save file, stepped until both fighters' models are built.
/// </summary>
static class FightScene
{
	public static GamePlayingCtrl Start()
	{
		EngineHost.Reset();
		EngineHost.PlayerPrefsPath = Path.Combine(Path.GetTempPath(), "fight-" + Guid.NewGuid().ToString("N") + ".json");
		UIGenneratePlayer.HasGenneratePlayer = true;
		EngineHost.CreateSceneObject<AndroidUnityInteract>("AndroidUnityInteract");
		EngineHost.CreateSceneObject<AudioController>("AudioController");
		EngineHost.CreateSceneObject<GameSystemSetting>("GameSystemSetting");
		EngineHost.CreateSceneObject<UIGenneratePlayer>("UIGenneratePlayer");
		EngineHost.CreateSceneObject<UI_Manage>("UI_Manage");
		EngineHost.Step();

		EngineHost.CreateSceneObject<TutorialStageControl>("TutorialStageControl");
		EngineHost.CreateSceneObject<PlayerShaderEffectsCtrl>("PlayerShaderEffectsCtrl");
		GamePlayingCtrl ctrl = EngineHost.CreateSceneObject<GamePlayingCtrl>("GameCTRL");
		Assert.True(RunUntil(() => ctrl.MyPlayer.m_dPlayerData.playerGeneratePara.isFinish && ctrl.AIPlayer.m_dPlayerData.playerGeneratePara.isFinish));
		return ctrl;
	}

	/// <summary>
	/// Steps frames until the condition holds (at most 60 s of game time).
	/// </summary>
	public static bool RunUntil(Func<bool> done)
	{
		for (int i = 0; i < 1800 && !done(); i++) EngineHost.Step();
		return done();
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
}
