/*
 * Tests the game's saved data and tables. Each test gets its own prefs file and a reset engine
 * host. Restart makes PlayerPrefs reload from that file and returns the statics to their starting
 * values, so reading a value after a Restart shows what was really persisted. StartGame makes the
 * GameSystemSetting object, and the first-start and migration tests rely on its startup to fill
 * the save store. Dispose resets the host and removes the file.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

/// <summary>
/// Game data: the first-start install, the save store across a restart, the version migration,
/// the animation tables and the daily task draw.
/// </summary>
[Collection("Engine")]
public class DataTests : IDisposable
{
	/// <summary>
	/// xUnit builds a new instance of this class for each test, and the Guid ("N" format: 32 hex
	/// digits, no hyphens) gives each one its own file, so no saved value carries over between
	/// tests.
	/// </summary>
	readonly string prefsPath = Path.Combine(Path.GetTempPath(), "datatests_" + Guid.NewGuid().ToString("N") + ".json");

	public DataTests()
	{
		// Reset comes before Restart, so the prefs path is set on a clean host before any test
		// code reads or writes prefs.
		EngineHost.Reset();
		Restart();
	}

	public void Dispose()
	{
		EngineHost.Reset();
		if (File.Exists(prefsPath))
		{
			File.Delete(prefsPath);
		}
	}

	/// <summary>
	/// What a new process sees: PlayerPrefs reloaded from the file and the game's statics (caches
	/// and their _Has_Read flags) back at their initial values.
	/// </summary>
	void Restart()
	{
		EngineHost.PlayerPrefsPath = prefsPath;
		// Without this reset, the cached tables and their _Has_Read flags would still answer from
		// memory, and a test could pass without anything having been written to the file.
		NewProcess.Reset();
	}

	void StartGame()
	{
		new GameObject("GameSystemSetting").AddComponent<GameSystemSetting>();
	}

	[Fact]
	public void SavedValueReadsBackAfterRestart()
	{
		GameDataSave.SaveGoldNumber(1234);
		// Changing the array alone persists nothing; SavePotionIDs must write it before the
		// Restart.
		GameDataSave.PotionIDs[2] = 30050003;
		GameDataSave.SavePotionIDs();

		Restart();

		Assert.Equal(1234, GameDataSave.ReadGoldNumber());
		// After a Restart, PotionIDs is back at its initial value until ReadPotionIDs reloads it
		// from prefs.
		GameDataSave.ReadPotionIDs();
		Assert.Equal(30050003, GameDataSave.PotionIDs[2]);
	}

	[Fact]
	public void FirstStartPutsEveryTableInTheSaveStore()
	{
		StartGame();
		// The second start runs on the store the first one wrote, so the asserts below read
		// persisted tables and not caches built in memory.
		Restart();
		StartGame();

		Assert.Equal(WeaponType.Sword, WeaponLoad.GetWeapInfo(30010001).weaponType);
		Assert.True(AssistCal.GetWeaponOwneds(30010001));
		Assert.False(AssistCal.GetWeaponOwneds(30010002));
		Assert.Equal(GemType.Life, GemInfoLoad.GetGemInfo(40010003).gemType);
		Assert.Equal(PotionType.Experience, PotionLoad.GetPotionInfo(PotionType.Experience).potionType);
		Assert.True(LevelUpLoad.GetLevelUpInfo(GameDataSave.ReadLevelSumNumber()).levelUpExp > 0);
		BattleLevelInfo tutorial = BattleLevelLoad.GetBattleLevelInfo(50101001);
		Assert.True(tutorial.hasUnLock);
		Assert.Contains(50101001, BattleLevelLoad.GetChapterInfo(tutorial.difficult, tutorial.chapter).levelList);
		Assert.Equal(50101001, GameDataSave.ReadCurrentBattleLevelID());
		Assert.NotNull(AchievementLoad.GetAchievementInfo(GameDataSave.ReadAchievementRewardedBattleLevel()));
		Assert.Equal(60010001, GameDataSave.ReadDialyTaskInfo(60010001).ID);
		Assert.NotEmpty(GameDataSave.ReadDailyBonusInfo(GameDataSave.ReadDailyBonusCurrentID()).rewardTypeList);
		Assert.False(GameDataSave.ReadGiftPackInfo(80010001).hasBuyed);
		Assert.Equal(30010001, PlayerPropertiesLoad.GetPlayerInfo().weaponID);
		Assert.True(((AIPlayerProperties)PlayerPropertiesLoad.GetCurrentAIInfo()).atk_type_kind.Count > 0);
	}

	[Fact]
	public void VersionChangeKeepsOwnedItemsAndStars()
	{
		StartGame();
		AssistCal.SetAndSaveWeaponOwneds(30020003);
		BattleLevelInfo level = BattleLevelLoad.GetBattleLevelInfo(50101002);
		level.getStars = 3;
		level.hasUnLock = true;
		BattleLevelLoad.SetBattleLevelInfo(level);
		GiftPackInfo pack = GameDataSave.ReadGiftPackInfo(80010002);
		pack.hasBuyed = true;
		GameDataSave.SaveGiftPackInfo(pack);
		GameDataSave.SaveAchievementRewardedBattleLevel(90020002);
		// Setting the stored version to 0 makes the next start treat the save as an older version
		// and run the migration.
		PlayerPrefs.SetInt("Game_Version", 0);

		Restart();
		// The first start after the Restart migrates. The second Restart and start check that the
		// migrated data (version 1 and everything set above) survives another ordinary start.
		StartGame();
		Restart();
		StartGame();

		Assert.Equal(1, GameDataSave.ReadGameVersion());
		Assert.True(AssistCal.GetWeaponOwneds(30020003));
		Assert.True(WeaponLoad.GetWeapInfo(30020003).isOwned);
		Assert.NotNull(WeaponLoad.GetMyWeaponInfo(30020003));
		Assert.Equal(3, BattleLevelLoad.GetBattleLevelInfo(50101002).getStars);
		Assert.True(BattleLevelLoad.GetBattleLevelInfo(50101002).hasUnLock);
		Assert.True(GameDataSave.ReadGiftPackInfo(80010002).hasBuyed);
		Assert.Equal(90020002, GameDataSave.ReadAchievementRewardedBattleLevel());
	}

	[Fact]
	public void LoadAllAnimationHasAnEntryForEveryClip()
	{
		AnimationInfoLoad.LoadAllAnimation();

		foreach (animation_type type in Enum.GetValues(typeof(animation_type)))
		{
			Assert.True(AnimationManager.animationList.ContainsKey(type.ToString()), type.ToString());
			AnimationParaBase para = AnimationManager.animationList[type.ToString()];
			Assert.InRange(para.animationStartFrame, 0, 60);
			// End frames must come after the start frame. For example, a start of 10 allows an end
			// from 11 to 60.
			Assert.InRange(para.animationEndFrame, para.animationStartFrame + 1, 60);
			if (type.ToString().StartsWith("Attack_Small") || type.ToString().StartsWith("Attack_Big") || type == animation_type.Stab)
			{
				Assert.IsType<AnimationParaNormalAttack>(para);
			}
		}
		AnimationParaSpecialAttack bossWin = (AnimationParaSpecialAttack)AnimationManager.animationList["SwordGrind_BossWin"];
		Assert.Equal(bossWin.attackSum, bossWin.attackList.Count);
		// The AI draws a normal-attack difficulty as a random index, so they must run from 0.
		for (int diff = 0; diff < AnimationManager.anmaitionKindsList[AnimationManager.normalAtt].Count; diff++)
		{
			Assert.NotEmpty(AnimationManager.anmaitionKindsList[AnimationManager.normalAtt][diff]);
		}
		Assert.NotEmpty(AnimationManager.anmaitionKindsList[AnimationManager.combineAtt]);
		Assert.NotEmpty(AnimationManager.outburstListCtrl);
	}

	[Fact]
	public void DailyTasksAreDrawnOnlyOnANewDay()
	{
		DailyTaskLoad.LoadDailyTaskInfo();
		int today = AssistCal.GetCurrentDayTime();
		// Marking today as the draw day and putting a sentinel (-5) and a kill count (2) in the
		// store shows whether GenerateDailyTask redraws or leaves them alone.
		GameDataSave.SaveDialyTaskToday(today);
		// The IDs array is loaded before its first slot is edited, so that SaveDialyTaskTodayIDs
		// writes the loaded IDs back with only that slot changed.
		GameDataSave.ReadDialyTaskTodayIDs();
		GameDataSave.DialyTaskTodayIDs[0] = -5;
		GameDataSave.SaveDialyTaskTodayIDs();
		GameDataSave.SaveDialyTaskKillEnemy(2);

		DailyTaskLoad.GenerateDailyTask();

		Assert.Equal(-5, GameDataSave.DialyTaskTodayIDs[0]);
		Assert.Equal(2, GameDataSave.ReadDialyTaskKillEnemy());

		// Moving the draw day back by one forces a new draw: the day becomes today, the kill count
		// goes back to 0, and the set of four distinct IDs replaces the sentinel.
		GameDataSave.SaveDialyTaskToday(today - 1);
		DailyTaskLoad.GenerateDailyTask();

		Assert.Equal(today, GameDataSave.ReadDialyTaskToday());
		Assert.Equal(0, GameDataSave.ReadDialyTaskKillEnemy());
		Assert.Equal(4, new System.Collections.Generic.HashSet<int>(GameDataSave.DialyTaskTodayIDs).Count);
		foreach (int id in GameDataSave.DialyTaskTodayIDs)
		{
			Assert.Equal(id, GameDataSave.ReadDialyTaskInfo(id).ID);
		}
	}
}
