using UnityEngine;
using Xunit;

/// <summary>
/// The end of a fight on the first level: the fight scene with its win and lose screens under
/// UI_Manage, as the host's tables build them, hidden until the game flow shows them.
/// </summary>
[Collection("Engine")]
public class ResultTests
{
	const int FirstLevel = 50101001;

	GamePlayingCtrl ctrl;
	UI_FightingWinCtrl win;
	UI_FightingLoseMasterCtrl lose;

	void StartFight()
	{
		ctrl = FightScene.Start();
		GameDataSave.SaveCurrentBattleLevelID(FirstLevel);
		Assert.True(FightScene.RunUntil(() => ctrl.hasInitUI));
		win = UI_Manage.GetInstance().GetComponentsInChildren<UI_FightingWinCtrl>(true)[0];
		lose = UI_Manage.GetInstance().GetComponentsInChildren<UI_FightingLoseMasterCtrl>(true)[0];
		// They wait under UI_Manage, hidden, for the game flow to show them.
		Assert.False(Shown(win) || Shown(lose));
	}

	/// <summary>
	/// The fighter falls as a blow would leave it: no blood, and the game entity told.
	/// </summary>
	void Kill(Player player)
	{
		player.m_player.SetCurrentBlood(0);
		MessageDispatcher.GetInstance().DispatchMsg(player.m_player.ID(), ctrl.m_dGPCEntity.ID(), FSMMessageType.GameFightingDie);
	}

	static bool Shown(Component c)
	{
		return c.gameObject.activeInHierarchy;
	}

	/// <summary>
	/// A tap a frame after the button shows, once its Start has registered the listener.
	/// </summary>
	void Click(UIButton button)
	{
		EngineHost.Step();
		Assert.True(UICamera.Click(button.gameObject));
		EngineHost.Step();
	}

	[Fact]
	public void WinPaysShowsStarsAndSavesOnTheWayBack()
	{
		StartFight();
		// 10 exp short of the next level: the win's 100 exp passes it with 90 left.
		int level = GameDataSave.ReadPlayerCurrentLevel();
		GameDataSave.SaveExpNumber(LevelUpLoad.GetLevelUpInfo(level).levelUpExp - 10);
		int gold = GameDataSave.ReadGoldNumber();
		int sp = GameDataSave.ReadTalentPoints();

		Kill(ctrl.AIPlayer);
		Assert.True(FightScene.RunUntil(() => Shown(win.uiFightingLevelUp)));

		// The level's 200 gold and the level-up's gold and SP are paid.
		FightingRewardInfo reward = ctrl.fightingRewardInfo;
		Assert.Equal(1, reward.LevelUp);
		Assert.Equal(90, reward.currentExp);
		Assert.True(reward.levelUpAddCoin > 0 && reward.levelUpAddSkills > 0);
		Assert.Equal(gold + 200 + reward.CoinsAdd + reward.levelUpAddCoin, GameDataSave.ReadGoldNumber());

		Click(win.uiFightingLevelUp.buttonContinue);
		if (reward.hasTrophy)
		{
			Click(win.uiWinGetTrophy.buttonContinue);
		}
		Assert.True(FightScene.RunUntil(() => win.uiWinGetCoins.buttonContinue.isEnabled && Shown(win.uiWinGetCoins)));
		// No blow landed on me: three stars.
		Assert.Equal(3, reward.getStars);
		Assert.All(win.uiWinGetCoins.spriteStarsFront, star => Assert.True(Shown(star)));

		// The first fade-in ever asks for a rating, once.
		Assert.True(FightScene.RunUntil(() => Shown(win.uiWinGetCoins.uiFiveStars)));
		Assert.True(GameDataSave.ReadHaveShow5Stars());
		Assert.False(win.uiWinGetCoins.buttonContinue.isEnabled);
		Click(win.uiWinGetCoins.uiFiveStars.buttonClose);
		Assert.True(FightScene.RunUntil(() => !Shown(win.uiWinGetCoins.uiFiveStars)));

		Click(win.uiWinGetCoins.buttonContinue);
		Assert.True(FightScene.RunUntil(() => Application.loadedLevelName == "TransitionScene"));
		Assert.Equal(UIInterface.GameLevel, UISceneCtrl.loadInterface);
		Assert.Equal(level + 1, GameDataSave.ReadPlayerCurrentLevel());
		Assert.Equal(90, GameDataSave.ReadExpNumber());
		Assert.Equal(sp + reward.levelUpAddSkills, GameDataSave.ReadTalentPoints());
		Assert.Equal(3, BattleLevelLoad.GetBattleLevelInfo(FirstLevel).getStars);
		Assert.True(BattleLevelLoad.GetBattleLevelInfo(FirstLevel + 1).hasUnLock);
	}

	[Fact]
	public void GiveUpSettlesTheLossAndGoesBack()
	{
		StartFight();
		int gold = GameDataSave.ReadGoldNumber();
		int exp = GameDataSave.ReadExpNumber();

		Kill(ctrl.MyPlayer);
		Assert.True(FightScene.RunUntil(() => Shown(lose.uiLoseCtrl)));
		Click(lose.uiLoseCtrl.buttonDie);

		// The loss pays the lose column, unlocks nothing and gives no stars.
		FightingRewardInfo reward = ctrl.fightingRewardInfo;
		Assert.False(reward.playerWined);
		Assert.Equal(gold + 50 + reward.CoinsAdd, GameDataSave.ReadGoldNumber());
		Assert.Equal(exp + 20 + reward.ExpAdd, reward.currentExp);
		Assert.True(Shown(lose.uiLoseGetCoins));
		Assert.False(Shown(lose.uiLoseCtrl));

		Assert.True(FightScene.RunUntil(() => lose.uiLoseGetCoins.buttonContinue.isEnabled));
		Click(lose.uiLoseGetCoins.buttonContinue);
		Assert.True(FightScene.RunUntil(() => Application.loadedLevelName == "TransitionScene"));
		Assert.Equal(UIInterface.GameLevel, UISceneCtrl.loadInterface);
		Assert.Equal(exp + 20 + reward.ExpAdd, GameDataSave.ReadExpNumber());
		Assert.Equal(0, BattleLevelLoad.GetBattleLevelInfo(FirstLevel).getStars);
		Assert.False(BattleLevelLoad.GetBattleLevelInfo(FirstLevel + 1).hasUnLock);
	}

	[Fact]
	public void RewardsAreSavedOnceWhenPauseAndLoadSceneBothRun()
	{
		StartFight();
		GameDataSave.SaveExpNumber(LevelUpLoad.GetLevelUpInfo(GameDataSave.ReadPlayerCurrentLevel()).levelUpExp);
		int sp = GameDataSave.ReadTalentPoints();
		int stars = GameDataSave.ReadAchievementAllStarsEachDiff(1);
		ctrl.GameOverSettlement(true);
		Assert.True(ctrl.fightingRewardInfo.levelUpAddSkills > 0);

		EngineHost.Pause(true);
		EngineHost.Pause(false);
		ctrl.LoadScene();
		Assert.True(FightScene.RunUntil(() => Application.loadedLevelName == "TransitionScene"));

		Assert.Equal(sp + ctrl.fightingRewardInfo.levelUpAddSkills, GameDataSave.ReadTalentPoints());
		Assert.Equal(stars + 3, GameDataSave.ReadAchievementAllStarsEachDiff(1));
	}

	[Fact]
	public void RevivalIsRefusedWhenShortAndChargesItsCost()
	{
		StartFight();
		// The first level's revival costs 2 diamonds.
		GameDataSave.SaveDiamondNumber(1);
		Kill(ctrl.MyPlayer);
		Assert.True(FightScene.RunUntil(() => Shown(lose.uiLoseCtrl)));

		Click(lose.uiLoseCtrl.buttonRevival);
		Assert.Equal(1, GameDataSave.ReadDiamondNumber());
		Assert.Equal(WhichCallStore.FightingLose, UI_Store.whichCall);
		Assert.Equal(StoreShow.Diamond, UI_Store.currentStoreShow);
		Assert.True(MonoInstance<UI_Store>.instance.IsShowing());
		Assert.Equal(0, ctrl.MyPlayer.m_player.GetCurrentBlood());

		GameDataSave.SaveDiamondNumber(5);
		Click(MonoInstance<UI_Store>.instance.buttonBack);
		Assert.True(FightScene.RunUntil(() => lose.uiLoseCtrl.buttonRevival.isEnabled));
		Click(lose.uiLoseCtrl.buttonRevival);
		// A second tap while the screen fades out charges nothing more.
		UICamera.Click(lose.uiLoseCtrl.buttonRevival.gameObject);
		Assert.Equal(3, GameDataSave.ReadDiamondNumber());
		Assert.Equal(ctrl.MyPlayer.m_player.GetMaxBlood(), ctrl.MyPlayer.m_player.GetCurrentBlood());
		Assert.True(FightScene.RunUntil(() => !Shown(lose.uiLoseCtrl)));
	}

	[Fact]
	public void RetryStartsAFreshRound()
	{
		// A draw left from an earlier round: each fight and each retry records its draws afresh.
		MyRange.randomInt.Add(-1);
		StartFight();
		Assert.DoesNotContain(-1, MyRange.randomInt);
		ctrl.AIPlayer.m_player.SetCurrentBlood(1);
		Kill(ctrl.MyPlayer);
		Assert.True(FightScene.RunUntil(() => Shown(lose.uiLoseCtrl)));

		MyRange.randomInt.Add(-1);
		Click(lose.uiLoseCtrl.buttonRetry);
		Assert.DoesNotContain(-1, MyRange.randomInt);
		Assert.Equal(ctrl.AIPlayer.m_player.GetMaxBlood(), ctrl.AIPlayer.m_player.GetCurrentBlood());
		Assert.True(ctrl.MyPlayer.m_player.GetCurrentBlood() > 0);
		Assert.Null(ctrl.fightingRewardInfo);
		Assert.True(FightScene.RunUntil(() => !Shown(lose.uiLoseCtrl)));
	}
}
