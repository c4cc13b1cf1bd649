/*
 * Tests drive the equipment screen: buying and equipping, potions, selling gems and unlocking bag
 * rows, socketing and fusing gems. WeaponScene.Open builds the shell on a new save with the given
 * gold, then waits until the screen takes taps; Browse selects an item, Click lets a second of
 * frames run, and Restart reloads the save caches so later checks read what was written.
 */
using System;
using UnityEngine;
using Xunit;

/// <summary>
/// The equipment screen opened from the main menu the way UI_Manage opens it, on an installed game.
/// </summary>
static class WeaponScene
{
	public static UI_WeaponMain Open(int gold)
	{
		// Caches are reset before ShellScene.Start so the new save is read from scratch; gold and
		// level are saved before the show message so the screen reads them.
		NewProcess.Reset();
		ShellScene.Start();
		GameDataSave.SaveGoldNumber(gold);
		GameDataSave.SavePlayerCurrentLevel(10);
		// Past the first visit's gem-bag tutorial, which keeps every other control off.
		GameDataSave.SaveEquipGemsTutorialFinished(true);
		UI_Manage.GetInstance().HandleMessage(UI_Manage_Message.UMM_WeaponMain_Show);
		UI_WeaponMain weapon = MonoInstance<UI_WeaponMain>.instance;
		Assert.True(ShellScene.RunUntil(() => weapon.buttonClose.isEnabled));
		return weapon;
	}

	/// <summary>
	/// Clicks and lets a second of frames run.
	/// </summary>
	public static void Click(Component button)
	{
		Assert.True(UICamera.Click(button.gameObject), button.name);
		// A second of frames lets changes spread over several frames finish before the test checks
		// them.
		EngineHost.RunSeconds(1f);
	}

	/// <summary>
	/// Answers Yes on the confirmation window, in its plain layout or the one showing a price.
	/// </summary>
	public static void ConfirmYes()
	{
		UI_WindowConfirmation window = UI_Manage.GetInstance().uiWindowConfirm;
		// Whichever Yes button is active in the hierarchy is the one the current layout shows.
		Click(window.buttonSelect.gameObject.activeInHierarchy ? window.buttonSelect : window.buttonSelect1);
	}

	/// <summary>
	/// What a new process sees: the save file reloaded and the save caches at their start values.
	/// </summary>
	public static void Restart()
	{
		// The current path is assigned to itself, so the same save file stays in use;
		// ReadAllDatasWhenStarts then fills the reset caches from it.
		EngineHost.PlayerPrefsPath = EngineHost.PlayerPrefsPath;
		NewProcess.Reset();
		GameDataSave.ReadAllDatasWhenStarts();
	}

	/// <summary>
	/// Centres the type carousel on the type and then the item list on the item, as the buttons and a drag do.
	/// </summary>
	public static void Browse(UI_WeaponMain weapon, WeaponType type, int id)
	{
		weapon.uiWeaponType.SetCurrentCenterOn(type);
		EngineHost.RunSeconds(1f);
		UIScrollViewChild_WeaponList list = weapon.uiScroll;
		// Only the first SumNumber items are searched; FindIndex gives -1 when the ID is absent.
		list.SetCenterOn(Array.FindIndex(list.uiWeaponItems, 0, list.SumNumber, item => item.ID == id));
		EngineHost.RunSeconds(1f);
	}
}

[Collection("Engine")]
public class WeaponTests
{
	[Fact]
	public void BuyThenEquipAndTooDearOpensTheStore()
	{
		UI_WeaponMain weapon = WeaponScene.Open(3000);
		UI_WeaponInfoWeaponInfo info = weapon.uiWeaponInfo.uiWeaponInfo;

		WeaponScene.Browse(weapon, WeaponType.Sword, 30010002);
		Assert.Equal(EquipButtonState.ShouldBuy, info.GetEquipButtonState());
		// The first tap buys (ShouldBuy to NotEquiped), the second equips; gold goes from 3000 to
		// 1000.
		WeaponScene.Click(info.buttonEquip);
		Assert.Equal(EquipButtonState.NotEquiped, info.GetEquipButtonState());
		WeaponScene.Click(info.buttonEquip);
		Assert.True(ShellScene.RunUntil(() => weapon.buttonClose.isEnabled));

		WeaponScene.Restart();
		Assert.Equal(1000, GameDataSave.ReadGoldNumber());
		Assert.True(AssistCal.GetWeaponOwneds(30010002));
		Assert.Equal(30010002, PlayerPropertiesLoad.GetPlayerInfo().weaponID);

		// With 1000 gold this sword is too dear: the tap opens the coin store and neither gold nor
		// ownership changes.
		WeaponScene.Browse(weapon, WeaponType.Sword, 30010003);
		WeaponScene.Click(info.buttonEquip);
		Assert.Equal(StoreShow.Coin, UI_Store.currentStoreShow);
		Assert.False(AssistCal.GetWeaponOwneds(30010003));
		Assert.Equal(1000, GameDataSave.ReadGoldNumber());
	}

	[Fact]
	public void BuyingAPotionTakesItsPriceOnce()
	{
		UI_WeaponMain weapon = WeaponScene.Open(5000);
		UI_WeaponInfoWeaponInfo info = weapon.uiWeaponInfo.uiWeaponInfo;
		PotionInfo health = PotionLoad.GetPotionInfo(PotionType.Health);
		int owned = GameDataSave.ReadPotionNumber(PotionType.Health);

		WeaponScene.Browse(weapon, WeaponType.Potion, health.ID);
		WeaponScene.Click(info.buttonEquip2);
		Assert.Equal(owned + 1, GameDataSave.ReadPotionNumber(PotionType.Health));
		Assert.Equal(5000 - health.price, GameDataSave.ReadGoldNumber());
		// The name label appends the new count, so with 2 owned before it ends in " (owned 3)".
		Assert.Equal(health.name + " (owned " + (owned + 1) + ")", info.uiWeaponPropetiesLabels.weaponName.text);
	}

	[Fact]
	public void SellingPaysTheGemAndBagRowsUnlockInOrder()
	{
		UI_WeaponMain weapon = WeaponScene.Open(3000);
		UI_WeaponInfoGemBag bag = weapon.uiWeaponInfo.uiWeaponGenBag;
		WeaponScene.Click(bag.buttonGemBag);
		int gem = GameDataSave.GemBags[0];

		WeaponScene.Click(bag.uiGemLines[0].uiWeaponGemItems[0].buttonFront);
		WeaponScene.Click(bag.buttonSell);
		WeaponScene.ConfirmYes();
		// The lock on row 4 is tapped, yet the checks expect index 2 unlocked and index 4 still
		// locked: rows unlock in order.
		WeaponScene.Click(bag.uiGemLines[4].buttonLock);
		WeaponScene.ConfirmYes();

		WeaponScene.Restart();
		GameDataSave.ReadGemBags();
		GameDataSave.ReadGemBagUnLocked();
		Assert.Equal(-1, GameDataSave.GemBags[0]);
		Assert.Equal(3000 + GemInfoLoad.GetGemInfo(gem).sellPrice - ParamLoader.GemBagUnLockedCost[2], GameDataSave.ReadGoldNumber());
		Assert.True(GameDataSave.GemBagUnLocked[2]);
		Assert.False(GameDataSave.GemBagUnLocked[4]);
	}

	[Fact]
	public void SocketTakesOnlyItsGemTypeOnAnOwnedItem()
	{
		UI_WeaponMain weapon = WeaponScene.Open(0);
		AssistCal.SetAndSaveWeaponOwneds(40010001);
		UI_WeaponInfoGemBag bag = weapon.uiWeaponInfo.uiWeaponGenBag;
		UI_WeaponInfoGemEquip sockets = weapon.uiWeaponInfo.uiWeaponInfo.uiWeaponGemFusion;
		WeaponScene.Click(bag.buttonGemBag);
		// Socket 0's back button is the drop target for every drag below.
		GameObject warriorSocket = sockets.uiGemFusionItems[0].GemButtonBack.gameObject;

		WeaponScene.Browse(weapon, WeaponType.Sword, 30010002);
		// Neither of these two drops is taken: the socket stays empty and bag slots 0 and 1 still
		// hold 40010003 and 40010001.
		Drop(bag, 40010001, warriorSocket);
		WeaponScene.Browse(weapon, WeaponType.Sword, 30010001);
		Drop(bag, 40010003, warriorSocket);
		Assert.Equal(-1, WeaponLoad.GetMyWeaponInfo(30010001).GemID1);
		Assert.Equal(new[] { 40010003, 40010001 }, GameDataSave.GemBags[0..2]);

		// 40010001 on 30010001 is taken: the socket holds it and bag slot 1 becomes -1.
		Drop(bag, 40010001, warriorSocket);
		Assert.Equal(40010001, WeaponLoad.GetMyWeaponInfo(30010001).GemID1);
		Assert.Equal(new[] { 40010003, -1 }, GameDataSave.GemBags[0..2]);
	}

	[Fact]
	public void FusionRefusesMixedGemsAndGivesTheUpgradedGem()
	{
		UI_WeaponMain weapon = WeaponScene.Open(5000);
		UI_WeaponGemFusion fusion = weapon.uiGemFusion;
		WeaponScene.Click(fusion.buttonFusion);
		fusion.EquipedGem(0, 40010001);
		fusion.EquipedGem(1, 40010001);
		fusion.EquipedGem(2, 40010002);

		// Two 40010001 and one 40010002 are refused: nothing starts fusing, gold stays 5000, and
		// OK dismisses the window.
		WeaponScene.Click(fusion.uiFunsionSingle.buttonFusion);
		Assert.False(GameDataSave.GemIsFusing[0]);
		Assert.Equal(5000, GameDataSave.ReadGoldNumber());
		WeaponScene.Click(UI_Manage.GetInstance().uiWindowConfirm.buttonOK);

		// Slot 2's gem is taken out before the matching one goes in.
		fusion.uiFunsionSingle.uiGemItems[2].RecyclingGem();
		fusion.EquipedGem(2, 40010001);
		WeaponScene.Click(fusion.uiFunsionSingle.buttonFusion);
		Assert.True(GameDataSave.GemIsFusing[0]);
		Assert.True(ShellScene.RunUntil(() => fusion.uiFusingList.gameObject.activeSelf));
		WeaponScene.Click(fusion.uiFusingList.uiGemFusionItems[0].uiFusing.buttonFinishNow);

		Assert.False(GameDataSave.GemIsFusing[0]);
		// Two charges, 200 and 1000, leave 3800.
		Assert.Equal(5000 - 200 - 1000, GameDataSave.ReadGoldNumber());
		Assert.Contains(ResourceString.UIGemUpgradID[40010001], GameDataSave.GemBags);
	}

	/// <summary>
	/// Lets the bag gem with this ID go over the surface, as NGUI does at the end of a drag.
	/// </summary>
	static void Drop(UI_WeaponInfoGemBag bag, int gemID, GameObject surface)
	{
		// Searches rows and items in order for the first item with this ID that holds a gem, and
		// throws if none does, so the test fails at the drop rather than at a later check.
		foreach (UI_WeaponInfoGemLine line in bag.uiGemLines)
		{
			foreach (UI_WeaponInfoGemLineItem item in line.uiWeaponGemItems)
			{
				if (item.ID == gemID && item.GetItemHasGem())
				{
					UICamera.Drag(item.buttonFront.gameObject, surface);
					return;
				}
			}
		}
		throw new InvalidOperationException("no gem " + gemID + " in the bag");
	}
}
