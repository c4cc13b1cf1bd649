using System.Reflection;
using UnityEngine;
using Xunit;

/// <summary>
/// Level select: the click rules, the start of a battle and the free health potion, on a fresh
/// install opened from the main menu's message; and the prep screen's potion rules.
/// </summary>
[Collection("Engine")]
public class LevelTests
{
	UI_FightingLevels levels;
	string loadedScene;

	void OpenLevels()
	{
		NewProcess.Reset();
		BillingManager.RealTimeWhenGetServeTime = -1;
		BillingManager.instance = null;
		ShellScene.Start();
		EngineHost.SceneBuilder = name => loadedScene = name;

		UI_Manage.GetInstance().HandleMessage(UI_Manage_Message.UMM_FightingLevels_Show);
		levels = MonoInstance<UI_FightingLevels>.instance;
		Assert.True(ShellScene.RunUntil(() => levels.buttonClose.isEnabled));
	}

	UI_FightingLevelBigItem Card(int index)
	{
		return levels.uiMiddleItem.uiFightingRightLevelList.bigLevelsList[index];
	}

	/// <summary>
	/// Clicks the card and returns the text of the window it opens.
	/// </summary>
	string ClickCard(int index)
	{
		Assert.True(UICamera.Click(Card(index).buttonBackground.gameObject));
		EngineHost.Step();
		return UI_Manage.GetInstance().uiWindowConfirm.labelMiddleInfo.text;
	}

	void CloseWindow()
	{
		UICamera.Click(UI_Manage.GetInstance().uiWindowConfirm.buttonClose.gameObject);
		Assert.True(ShellScene.RunUntil(() => !UI_Manage.GetInstance().uiWindowConfirm.gameObject.activeSelf));
	}

	[Fact]
	public void LockedAndCoolingLevelsAreRefusedAndAPlayableOneAsksToBattle()
	{
		OpenLevels();
		// The reward level 1-1-5 won a minute ago: open, but on its cooldown.
		BattleLevelInfo reward = BattleLevelLoad.GetBattleLevelInfo(50101005);
		reward.hasUnLock = true;
		reward.passRewardLevelTime = (AssistCal.GetCurrenySeconds() - 60).ToString();
		BattleLevelLoad.SetBattleLevelInfo(reward);
		levels.Show();
		Assert.True(ShellScene.RunUntil(() => levels.buttonClose.isEnabled));

		Assert.Equal("Level 1-1-1", Card(0).labelTitleWhite.text);
		Assert.Equal(UIString.WindowInfo[9], ClickCard(1));
		Assert.False(levels.buttonClose.isEnabled);
		CloseWindow();
		Assert.True(levels.buttonClose.isEnabled);

		Assert.Equal(UIString.WindowInfo[10], ClickCard(4));
		CloseWindow();

		Assert.Equal(UIString.WindowInfo[8], ClickCard(0));
		CloseWindow();
		Assert.Null(loadedScene);
	}

	[Fact]
	public void ConfirmedLevelIsSavedBeforeTheLoadingSceneLoads()
	{
		OpenLevels();
		GameDataSave.SaveSceneID(3);
		GameDataSave.SaveAICurrentID(999);
		GameLoadingCtrl.loadingWhichScene = LoadGameScene.Loading_UI;

		ClickCard(0);
		UICamera.Click(UI_Manage.GetInstance().uiWindowConfirm.buttonOK.gameObject);

		Assert.Null(loadedScene);
		Assert.Equal(50101001, GameDataSave.ReadCurrentBattleLevelID());
		Assert.Equal(1, GameDataSave.ReadCurrentBattleChapterID());
		Assert.Equal(1, GameDataSave.ReadCurrentBattleDifficultyID());
		Assert.Equal(1, GameDataSave.ReadSceneID());
		Assert.Equal(201, GameDataSave.ReadAICurrentID());
		Assert.Equal(LoadGameScene.Loading_Playing, GameLoadingCtrl.loadingWhichScene);
		Assert.True(ShellScene.RunUntil(() => loadedScene != null));
		Assert.Equal("TransitionScene", loadedScene);
	}

	[Fact]
	public void FreeHealthPotionIsClaimedOnceInEightHours()
	{
		// Android reports the server time to BillingManager when billing starts.
		OpenLevels();
		int health = GameDataSave.ReadPotionNumber(PotionType.Health);

		UICamera.Click(levels.uiPotion.buttonPotion.gameObject);
		Assert.Equal(health + 1, GameDataSave.ReadPotionNumber(PotionType.Health));
		Assert.Equal("08:00:00", levels.uiPotion.labelTime.text);

		UICamera.Click(levels.uiPotion.buttonPotion.gameObject);
		Assert.Equal(health + 1, GameDataSave.ReadPotionNumber(PotionType.Health));
	}

	/// <summary>
	/// A fighter as Player.InitPlayer makes it, without the model; inactive, so it does not move.
	/// </summary>
	static Player Fighter(string name, bool isAI)
	{
		GameObject go = new GameObject(name);
		go.SetActive(false);
		Player player = go.AddComponent<Player>();
		player.m_dPlayerData = new PlayerData();
		player.m_dPlayerData.m_dPlayerProperties = isAI ? PlayerPropertiesLoad.GetCurrentAIInfo() : PlayerPropertiesLoad.GetPlayerInfo();
		player.m_dPlayerData.m_dPlayerProperties.isAI = isAI;
		player.m_player = new Players_BlackKnight(player, isAI);
		return player;
	}

	[Fact]
	public void PrepScreenRefusesHealthAtFullHpAndASecondWarriorPotion()
	{
		OpenLevels();
		// The fight scene's controller holding both fighters, as its Awake leaves it.
		GameObject ctrlObject = new GameObject("GameCTRL");
		ctrlObject.SetActive(false);
		GamePlayingCtrl ctrl = ctrlObject.AddComponent<GamePlayingCtrl>();
		ctrl.MyPlayer = Fighter("MyPlayer", false);
		ctrl.AIPlayer = Fighter("AIPlayer", true);
		typeof(GamePlayingCtrl).GetField("instance", BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, ctrl);
		GameDataSave.SavePotionNumber(PotionType.Health, 1);
		GameDataSave.SavePotionNumber(PotionType.Warrior, 2);
		UI_Manage.GetInstance().uiFightingReadyCreator.Show();
		UI_FightingReady ready = MonoInstance<UI_FightingReady>.instance;
		// Show enables the buttons at once; its listeners join in Start, on the next frame.
		EngineHost.Step();
		MyPlayerBase me = ctrl.MyPlayer.m_player;
		UILabel words = UI_Manage.GetInstance().uiWordsHints.uiLabel;

		Assert.Equal(me.GetMaxBlood(), me.GetCurrentBlood());
		UICamera.Click(ready.buttonHealth.gameObject);
		Assert.Equal(UIString.GameReadyWords[0], words.text);
		Assert.Equal(1, GameDataSave.ReadPotionNumber(PotionType.Health));

		me.SetCurrentBlood(me.GetMaxBlood() / 2);
		UICamera.Click(ready.buttonHealth.gameObject);
		Assert.True(me.GetCurrentBlood() > me.GetMaxBlood() / 2);
		Assert.Equal(0, GameDataSave.ReadPotionNumber(PotionType.Health));

		UICamera.Click(ready.buttonWarrior.gameObject);
		Assert.Equal(1, GameDataSave.ReadPotionNumber(PotionType.Warrior));
		UICamera.Click(ready.buttonWarrior.gameObject);
		Assert.Equal(UIString.GameReadyWords[3], words.text);
		Assert.Equal(1, GameDataSave.ReadPotionNumber(PotionType.Warrior));
	}
}
