/*
 * Tests drive the seven-day bonus calendar and the bundle shop through their panels on a shell
 * built by ShellScene.Start. OpenBonus and OpenBundles set or read the state a panel needs and
 * then show the panel, so each claim or purchase is checked against values saved just before it.
 * GemBags is shared static state: a test that fills it copies it first and puts it back.
 */
using System.Linq;
using UnityEngine;
using Xunit;

[Collection("Engine")]
public class SevenDayTests
{
	/// <summary>
	/// Both values are saved before Show, so the new panel reads this streak and last claim day;
	/// each call creates another UI_SevenDay.
	/// </summary>
	static UI_SevenDayAndLimitedBuy_BonusList OpenBonus(int rewardDays, long lastClaimDay)
	{
		GameDataSave.SaveDailyBonusRewardDays(rewardDays);
		GameDataSave.SaveDailyBonusUpdateTime(lastClaimDay);
		UI_SevenDay sevenDay = EngineHost.CreateSceneObject<UI_SevenDay>("UI_SevenDay");
		sevenDay.Show();
		return sevenDay.uiBonusList;
	}

	[Fact]
	public void ClaimsMoveTheStreakAndAGapResetsIt()
	{
		ShellScene.Start();
		long today = AssistCal.GetServeDayTime();

		// Streak 2 with the last claim yesterday: the claim moves it to 3 and stamps today.
		OpenBonus(2, today - 1).ClickedReceive();
		Assert.Equal(3, GameDataSave.ReadDailyBonusRewardDays());
		Assert.Equal(today, GameDataSave.ReadDailyBonusUpdateTime());
		// Claimed today: the calendar offers no second claim.
		Assert.False(OpenBonus(3, today).buttonReceive.gameObject.activeSelf);

		// A last claim three days back breaks the streak, so the claim restarts it at 1.
		OpenBonus(4, today - 3).ClickedReceive();
		Assert.Equal(1, GameDataSave.ReadDailyBonusRewardDays());

		// The fourth day's gem with the gem bag full: the day stays unclaimed.
		int[] bags = (int[])GameDataSave.GemBags.Clone();
		// Every slot set to 1, not the -1 a sold slot reads back as in WeaponTests, leaves no free
		// slot; the copy in bags holds the real values.
		for (int i = 0; i < bags.Length; i++) GameDataSave.GemBags[i] = 1;
		OpenBonus(3, today - 1).ClickedReceive();
		// The bag is put back before the assertion, so a failure below still leaves it as it was.
		bags.CopyTo(GameDataSave.GemBags, 0);
		Assert.Equal(3, GameDataSave.ReadDailyBonusRewardDays());
	}

	[Fact]
	public void TheDayAfterTheLastBonusDayStaysInRange()
	{
		ShellScene.Start();
		long today = AssistCal.GetServeDayTime();
		// The number of bonus days is the length of the current bonus's reward list.
		int days = GameDataSave.ReadDailyBonusInfo(GameDataSave.ReadDailyBonusCurrentID()).rewardTypeList.Count;
		GameDataSave.SaveDailyBonusRewardDays(days);
		GameDataSave.SaveDailyBonusUpdateTime(today - 1);

		DailyBonusLoad.GenerateDailyBonus();
		// The streak is read again after GenerateDailyBonus and saved with yesterday's stamp, so
		// this claim is the day after the last day; with 7 entries a plain +1 would give 8,
		// outside 1..days.
		OpenBonus(GameDataSave.ReadDailyBonusRewardDays(), today - 1).ClickedReceive();
		Assert.InRange(GameDataSave.ReadDailyBonusRewardDays(), 1, days);
	}

	static UI_SevenDayAndLimitedBuy_BundlesList OpenBundles()
	{
		UI_SevenDayAndLimitedBuy panel = EngineHost.CreateSceneObject<UI_SevenDayAndLimitedBuy>("UI_SevenDayAndLimitedBuy");
		panel.Show();
		EngineHost.Step();
		return panel.uiBundlesList;
	}

	/// <summary>
	/// InitGiftPackInfo runs before GiftPackInfoIDs is read; FindIndex gives the first pack whose
	/// rewards include a gem exactly when withGems is true.
	/// </summary>
	static int IndexOfPack(bool withGems)
	{
		GameDataSave.InitGiftPackInfo();
		return GameDataSave.GiftPackInfoIDs.FindIndex(id => GameDataSave.ReadGiftPackInfo(id).rewardTypeList.Contains(RewardType.Gem) == withGems);
	}

	static int Sum(GiftPackInfo pack, RewardType type)
	{
		// Adds rewardNumberList entries where rewardTypeList holds the type: types [Coins,
		// Diamond, Coins] with numbers [100, 5, 50] give 150 for Coins, and an absent type gives
		// 0.
		return Enumerable.Range(0, pack.rewardTypeList.Count).Where(i => pack.rewardTypeList[i] == type).Sum(i => pack.rewardNumberList[i]);
	}

	[Fact]
	public void BuyingABundleGrantsEveryRewardAndChargesOnce()
	{
		ShellScene.Start();
		UI_SevenDayAndLimitedBuy_BundlesList list = OpenBundles();
		int index = IndexOfPack(false);
		GiftPackInfo pack = GameDataSave.ReadGiftPackInfo(GameDataSave.GiftPackInfoIDs[index]);
		// Five diamonds over the price, so after a single charge the balance is 5 plus the pack's
		// own diamond rewards.
		GameDataSave.SaveDiamondNumber(pack.NowCost + 5);
		int gold = GameDataSave.ReadGoldNumber(), exp = GameDataSave.ReadExpNumber(), sp = GameDataSave.ReadTalentPoints();

		list.ClickedBuy(index, pack.ID);
		EngineHost.Step();
		UI_WindowConfirmation window = UI_Manage.GetInstance().uiWindowConfirm;
		Assert.True(window.gameObject.activeSelf);
		UICamera.Click(window.buttonSelect1.gameObject);
		// A second tap while the window fades out buys nothing more.
		UICamera.Click(window.buttonSelect1.gameObject);
		ShellScene.RunUntil(() => !window.gameObject.activeSelf);

		Assert.Equal(5 + Sum(pack, RewardType.Diamond), GameDataSave.ReadDiamondNumber());
		Assert.Equal(gold + Sum(pack, RewardType.Coins), GameDataSave.ReadGoldNumber());
		Assert.Equal(exp + Sum(pack, RewardType.Exp), GameDataSave.ReadExpNumber());
		Assert.Equal(sp + Sum(pack, RewardType.SP), GameDataSave.ReadTalentPoints());
		for (int i = 0; i < pack.rewardTypeList.Count; i++)
		{
			if (pack.rewardTypeList[i] == RewardType.Weapon) Assert.True(WeaponLoad.GetWeapInfo(pack.rewardIDList[i]).isOwned);
		}
		Assert.True(GameDataSave.ReadGiftPackInfo(pack.ID).hasBuyed);
	}

	[Fact]
	public void ABundleWithGemsIsRefusedWhenTheGemBagIsFull()
	{
		ShellScene.Start();
		UI_SevenDayAndLimitedBuy_BundlesList list = OpenBundles();
		int index = IndexOfPack(true);
		GiftPackInfo pack = GameDataSave.ReadGiftPackInfo(GameDataSave.GiftPackInfoIDs[index]);
		GameDataSave.SaveDiamondNumber(pack.NowCost);
		int[] bags = (int[])GameDataSave.GemBags.Clone();
		for (int i = 0; i < bags.Length; i++) GameDataSave.GemBags[i] = 1;
		try
		{
			list.ClickedBuy(index, pack.ID);
			EngineHost.Step();
			// The title must be entry 12 of WindowTitle; OK only closes the window, so diamonds
			// and hasBuyed stay unchanged.
			Assert.Equal(UIString.WindowTitle[12], UI_Manage.GetInstance().uiWindowConfirm.labelTitle.text);
			UICamera.Click(UI_Manage.GetInstance().uiWindowConfirm.buttonOK.gameObject);
			Assert.Equal(pack.NowCost, GameDataSave.ReadDiamondNumber());
			Assert.False(GameDataSave.ReadGiftPackInfo(pack.ID).hasBuyed);
		}
		finally
		{
			// finally restores the bag even when an assertion above fails.
			bags.CopyTo(GameDataSave.GemBags, 0);
		}
	}

	[Fact]
	public void AfterTheFirstLevelTheOfferCountsDownOnTheMenuAndOpens()
	{
		// A fresh save has not finished the first level, so the offer button is hidden; restart:
		// true boots again on the same save file.
		Assert.False(ShellScene.Boot().buttonLimitedTimeBuy.gameObject.activeSelf);
		GameDataSave.SaveFinishedFirstLevel(true);
		UI_MainMenu menu = ShellScene.Boot(restart: true);

		Assert.True(menu.buttonLimitedTimeBuy.gameObject.activeSelf);
		// The countdown must read hh:mm:ss with 15 or 16 hours.
		Assert.Matches("^1[56]:[0-5][0-9]:[0-5][0-9]$", menu.labelTimeBuy.text);
		Host.Execute("click buttonLimitedTimeBuy");
		Assert.True(MonoInstance<UI_SevenDayAndLimitedBuy>.instance.IsShowing());
	}
}
