using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// Achievements and daily tasks: collecting a tier, a task's reward, and the kill that feeds both.
/// </summary>
[Collection("Engine")]
public class AchievementTests
{
	public AchievementTests()
	{
		// The game's caches start empty, as in a new process, before the scene installs the tables.
		NewProcess.Reset();
	}

	[Fact]
	public void CollectingATierPaysOnceAndMovesToTheNext()
	{
		ShellScene.Start();
		// Five saved kills must make the kill achievement collectable, and they stay the shown
		// progress after the tier is paid.
		GameDataSave.SaveAchievementKillEnemy(5);
		UI_Achievement_AchievementList list = (UI_Achievement_AchievementList)Scenes.Create("AchievementList", typeof(UI_Achievement_AchievementList));

		// The sort must succeed, and the step lets the grid build its rows before they are read;
		// the test expects a collectable row at the top.
		Assert.True(list.SortAchievementItems());
		EngineHost.Step();
		UI_Achievement_AchievementItem[] rows = list.uiGrid.GetComponentsInChildren<UI_Achievement_AchievementItem>();
		Assert.Equal(AchievementItemState.CanReward, rows[0].CurrentState);
		UI_Achievement_AchievementItem slayer = rows.Single(r => r.achievementInfo.achievementType == AchievementType.KillEnemyNumber);
		int gold = GameDataSave.ReadGoldNumber();

		// The first click collects; the second must fail, so a tier cannot be paid twice.
		Assert.True(UICamera.Click(slayer.buttonCollected.gameObject));
		Assert.False(UICamera.Click(slayer.buttonCollected.gameObject));

		// Gold rises by reward1 exactly once, and the row moves to the next tier, whose target
		// count_2 the 5 kills do not meet, so it reads "5/count_2" and cannot be rewarded; the
		// row's rewarded flag is saved under its index as 1.
		Assert.Equal(gold + slayer.achievementInfo.reward1, GameDataSave.ReadGoldNumber());
		Assert.Equal(AchievementItemState.CanNotReward, slayer.CurrentState);
		Assert.Equal("5/" + slayer.achievementInfo.count_2, slayer.labelProgress.text);
		Assert.Equal(1, PlayerPrefs.GetInt("AchievementRewarded_Array" + slayer.index));
	}

	[Fact]
	public void TheMenuDotShowsAWaitingRewardBeforeThePanelWasEverOpened()
	{
		ShellScene.Start();
		// With the first-start flag cleared, the menu is shown and the dot must be lit while the
		// achievement panel is not showing, so the dot comes from saved progress alone.
		UI_MainMenu.isFirstTimeStartGame = false;
		GameDataSave.SaveAchievementKillEnemy(5);

		UI_Manage.GetInstance().HandleMessage(UI_Manage_Message.UMM_MainMenu_Show);

		Assert.True(MonoInstance<UI_MainMenu>.instance.AchievementPoint.activeSelf);
		Assert.False(UI_Manage.GetInstance().uiAchievementCreator.IsShowing());
	}

	[Fact]
	public void ATaskRewardWaitsUntilTheTaskIsDone()
	{
		ShellScene.Start();
		// Today's first task slot is set to a fixed task and saved, and its kill count is set one
		// below the task's count, so the row starts unfinished.
		GameDataSave.DialyTaskTodayIDs[0] = 60010001;
		GameDataSave.SaveDialyTaskTodayIDs();
		DailyTaskInfo kills = GameDataSave.ReadDialyTaskInfo(60010001);
		GameDataSave.SaveDialyTaskKillEnemy(kills.count - 1);
		UI_Achievement_DailyTaskItem row = EngineHost.CreateSceneObject<UI_Achievement_DailyTaskItem>("DailyTaskItem");
		row.Show(null, 0);
		EngineHost.Step();
		int gold = GameDataSave.ReadGoldNumber();

		// Both a click and a direct ClickedCollected call are tried on the unfinished task, and
		// neither may change gold.
		Assert.False(UICamera.Click(row.buttonCollected.gameObject));
		row.ClickedCollected();
		Assert.Equal(gold, GameDataSave.ReadGoldNumber());

		// One more kill reaches the task's count; Show refreshes the row before the click, then
		// gold rises by the task's reward and today's first reward flag is set.
		GameDataSave.AddDialyTaskKillEnemy();
		row.Show(null, 0);
		Assert.True(UICamera.Click(row.buttonCollected.gameObject));
		row.ClickedCollected();
		Assert.Equal(gold + kills.reward, GameDataSave.ReadGoldNumber());
		Assert.True(GameDataSave.DialyTaskTodayRewards[0]);
	}

	[Fact]
	public void AKillInAFightCountsForTheAchievementAndTheDailyTask()
	{
		GamePlayingCtrl ctrl = FightScene.Start();
		MyPlayerBase ai = ctrl.AIPlayer.m_player;

		// Twice the AI's maximum blood must kill it; the die message is then dispatched by hand
		// from the AI to the game-play entity, and the test expects that message to count the
		// kill.
		Assert.Equal(SubBloodState.Die, ai.SubBloodIsDie(ai.GetMaxBlood() * 2, false));
		MessageDispatcher.GetInstance().DispatchMsg(ai.ID(), ctrl.m_dGPCEntity.ID(), FSMMessageType.GameFightingDie);

		// IfAchievementItemFinished fills these ref values; after one kill, progress on tier 0 of
		// the kill achievement must be 1, as must the daily-task kill count.
		int progress = 0, require = 0;
		bool canReward = false;
		string describe = string.Empty;
		AchievementInfo slayer = AchievementLoad.GetAchievementInfo(90010004);
		AchievementLoad.IfAchievementItemFinished(0, slayer, ref progress, ref require, ref canReward, ref describe);
		Assert.Equal(1, progress);
		Assert.Equal(1, UI_Achievement_DailyTaskList.ReadTaskCount(AchievementType.KillEnemyNumber));
	}
}
