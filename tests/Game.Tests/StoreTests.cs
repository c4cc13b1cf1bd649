/*
 * Tests open the role, store and setting screens through UI_Manage messages on a shell with a new
 * temporary save file, tap buttons with a frame after each tap, and send the billing callback
 * straight to the BillingManager object. Restart clears the save caches but keeps the path, so
 * values asserted after it come from the save file.
 */
using System;
using UnityEngine;
using Xunit;

/// <summary>
/// The store, setting and role screens opened the way UI_Manage opens them, and the purchase
/// callback as Android delivers it, on an installed game.
/// </summary>
[Collection("Engine")]
public class StoreTests
{
	void Start()
	{
		// A fresh save file is read from scratch, not through the caches of an earlier test.
		NewProcess.Reset();
		// ShellScene.Start gives each call a new temporary save file named by a GUID.
		ShellScene.Start();
	}

	/// <summary>
	/// What a new process sees: the same save file, the save store's caches empty.
	/// </summary>
	static void Restart()
	{
		// The path is kept across NewProcess.Reset and set again, so later reads use the file this
		// test wrote.
		string path = EngineHost.PlayerPrefsPath;
		NewProcess.Reset();
		EngineHost.PlayerPrefsPath = path;
	}

	static void Click(Component button)
	{
		Assert.True(UICamera.Click(button.gameObject));
		EngineHost.Step();
	}

	static UI_Role OpenRole()
	{
		// One frame after the message lets the role screen show before its instance is read.
		UI_Manage.GetInstance().HandleMessage(UI_Manage_Message.UMM_Role_Show);
		EngineHost.Step();
		return MonoInstance<UI_Role>.instance;
	}

	[Fact]
	public void StoreFromRoleBuysNothingAndBackGivesTheRoleItsButtons()
	{
		Start();
		GameDataSave.SaveGoldNumber(100);
		GameDataSave.SaveDiamondNumber(3);
		UI_Role role = OpenRole();

		Click(role.buttonDiamond);
		UI_Store store = MonoInstance<UI_Store>.instance;
		Assert.True(store.IsShowing());
		// While the store shows, the role's buttons are off; Back turns them on again.
		Assert.False(role.buttonBack.isEnabled);
		Assert.Equal("130", store.labelGoodsNumber[1].text);
		Assert.Equal("3", store.labelDiamond.text);

		// The tap alone changes neither balance; goods arrive through the purchase callback tested
		// below.
		Click(store.buttonGoods[1]);
		Assert.Equal(3, GameDataSave.ReadDiamondNumber());
		Assert.Equal(100, GameDataSave.ReadGoldNumber());

		Click(store.buttonBack);
		EngineHost.Step();
		Assert.False(store.IsShowing());
		Assert.True(role.buttonBack.isEnabled);
		Assert.True(role.buttonCoins.isEnabled);
	}

	[Fact]
	public void PurchaseCallbackAddsTheGoodsOfItsSku()
	{
		Start();
		GameDataSave.SaveGoldNumber(100);
		GameDataSave.SaveDiamondNumber(3);

		// Diamonds go from 3 to 133 with gold still 100; the coin SKU then raises gold from 100 to
		// 5100.
		GameObject.Find("BillingManager").SendMessage("onPurcaseSuccess", "mortalblade_ruby_2");
		Assert.Equal(133, GameDataSave.ReadDiamondNumber());
		Assert.Equal(100, GameDataSave.ReadGoldNumber());

		GameObject.Find("BillingManager").SendMessage("onPurcaseSuccess", "mortalblade_coin_1");
		Assert.Equal(5100, GameDataSave.ReadGoldNumber());
	}

	[Fact]
	public void LearningATalentSpendsItsPointsAndStaysOwnedAfterARestart()
	{
		Start();
		GameDataSave.SaveTalentPoints(7);
		UI_Role role = OpenRole();
		UI_Role_Item first = role.gridTalents.transform.GetChild(0).GetComponent<UI_Role_Item>();
		Assert.Equal(UIString.TalentDescribeTitle[3001], first.labelTitle.text);

		// 7 points fall to 2, so this talent costs 5.
		Click(first.buttonLearn);
		Assert.Equal(2, GameDataSave.ReadTalentPoints());
		Assert.Equal("2", role.labelTalentPoints.text);
		Assert.True(first.objectOwned.activeSelf);
		Assert.False(first.buttonLearn.isEnabled);

		Restart();
		TalentInfo talent;
		Assert.True(TalentLoad.GetOwnedTalent(3001, out talent));
		Assert.Equal(2, GameDataSave.ReadTalentPoints());
	}

	[Fact]
	public void LearningIsRefusedWhenThePointsFallShort()
	{
		Start();
		// 4 points is one short of those 5; LearnTalent(0) is called directly since the button is
		// already off, and it returns false without spending.
		GameDataSave.SaveTalentPoints(4);
		UI_Role role = OpenRole();
		UI_Role_Item first = role.gridTalents.transform.GetChild(0).GetComponent<UI_Role_Item>();

		Assert.False(first.buttonLearn.isEnabled);
		Assert.False(role.LearnTalent(0));
		Assert.Equal(4, GameDataSave.ReadTalentPoints());
		TalentInfo talent;
		Assert.False(TalentLoad.GetOwnedTalent(3001, out talent));
	}

	[Fact]
	public void SettingFromTheMenuSavesVolumeAndPushAndBackGivesTheMenuItsButtons()
	{
		Start();
		UI_MainMenu.isFirstTimeStartGame = false;
		UI_Manage.GetInstance().HandleMessage(UI_Manage_Message.UMM_MainMenu_Show);
		UI_MainMenu menu = MonoInstance<UI_MainMenu>.instance;
		Assert.True(ShellScene.RunUntil(() => menu.buttonSetting.isEnabled));

		Click(menu.buttonSetting);
		UI_Setting setting = MonoInstance<UI_Setting>.instance;
		Assert.True(setting.IsShowing());
		Assert.False(menu.buttonFighting.isEnabled);

		// A frame after moving the sliders lets their handlers run before the push toggle is
		// tapped.
		setting.sliderMusic.value = 0f;
		setting.sliderSFX.value = 0.4f;
		EngineHost.Step();
		Click(setting.buttonPush);
		Assert.False(setting.objectPushOn.activeSelf);

		// Escape closes the setting screen without opening the exit dialog; two frames let the
		// close finish.
		EngineHost.PressKey(KeyCode.Escape);
		EngineHost.Step();
		EngineHost.Step();
		Assert.False(setting.IsShowing());
		Assert.True(menu.buttonFighting.isEnabled);
		Assert.False(menu.uiExitGame.gameObject.activeSelf);

		Restart();
		// Slider values are saved as whole percents: 0 as 0 and 0.4 as 40.
		Assert.Equal(0, GameDataSave.ReadIsMusicOn());
		Assert.Equal(40, GameDataSave.ReadIsSFXOn());
		Assert.False(GameDataSave.ReadPushPermit());
	}
}
