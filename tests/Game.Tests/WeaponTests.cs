using System;
using UnityEngine;
using Xunit;

/// <summary>
/// The equipment screen opened from the main menu the way UI_Manage opens it, on an installed game.
/// </summary>
static class WeaponScene
{
	static Func<Type, string, int> arrayLengthBefore;
	static readonly WeaponType[] carousel = { WeaponType.Sword, WeaponType.Shield, WeaponType.Helmet, WeaponType.Armor, WeaponType.Gem, WeaponType.Potion };

	public static UI_WeaponMain Open(int gold)
	{
		ShellScene.Start();
		GameDataSave.SaveGoldNumber(gold);
		GameDataSave.SavePlayerCurrentLevel(10);
		arrayLengthBefore = EngineHost.ArrayLength;
		EngineHost.ArrayLength = (owner, field) =>
			owner == typeof(UI_WeaponInfoGemBag) ? 5 :
			owner == typeof(UIScrollViewChild_WeaponType) ? carousel.Length :
			owner == typeof(UI_WeaponInfoGemEquip) || owner == typeof(UI_WeaponGemFusionSingle) || owner == typeof(UI_WeaponGemFusionFusingList) ? 3 :
			arrayLengthBefore?.Invoke(owner, field) ?? 0;
		EngineHost.RegisterPrefab("UIPrefab/UI_WeaponMain", BuildScreen);
		EngineHost.RegisterPrefab("UIPrefab/WeaponItem", () => EngineHost.CreateSceneObject<UIWeaponItem>("WeaponItem").gameObject);
		EngineHost.RegisterPrefab("UIPrefab/GemItem", BuildGemItem);
		EngineHost.RegisterPrefab("UIPrefab/UI_Store", () => EngineHost.CreateSceneObject<UI_Store>("UI_Store").gameObject);

		UI_Manage.GetInstance().HandleMessage(UI_Manage_Message.UMM_WeaponMain_Show);
		UI_WeaponMain weapon = MonoInstance<UI_WeaponMain>.instance;
		Assert.True(ShellScene.RunUntil(() => weapon.buttonClose.isEnabled));
		return weapon;
	}

	/// <summary>
	/// The screen prefab: the inspector's cross links and the components the scripts look up.
	/// </summary>
	static GameObject BuildScreen()
	{
		UI_WeaponMain main = EngineHost.CreateSceneObject<UI_WeaponMain>("UI_WeaponMain");
		main.gameObject.AddComponent<UIPanel>();
		main.uiScroll.gameObject.AddComponent<UIGrid>();
		main.uiWeaponType.gameObject.AddComponent<UIGrid>();
		for (int i = 0; i < carousel.Length; i++)
		{
			main.uiWeaponType.uiWeaponItems[i].weaponType = carousel[i];
		}
		main.uiWeaponInfo.uiWeaponInfo.gameObject.AddComponent<UIWidget>();
		main.uiWeaponInfo.uiWeaponGenBag.uiGemFusion = main.uiGemFusion;
		main.uiWeaponInfo.uiWeaponGenBag.uiWeaponInfoGemFusion = main.uiWeaponInfo.uiWeaponInfo.uiWeaponGemFusion;
		foreach (UI_WeaponInfoGemFusionItem socket in main.uiWeaponInfo.uiWeaponInfo.uiWeaponGemFusion.uiGemFusionItems)
		{
			socket.GemFront.gameObject.AddComponent<MyWeaponGemEquipedDragDropItem>();
		}
		return main.gameObject;
	}

	static GameObject BuildGemItem()
	{
		UI_WeaponInfoGemLineItem item = EngineHost.CreateSceneObject<UI_WeaponInfoGemLineItem>("GemItem");
		item.uiDragItem = item.buttonFront.gameObject.AddComponent<MyExampleDragDropItem>();
		return item.gameObject;
	}

	public static void Click(Component button)
	{
		Assert.True(UICamera.Click(button.gameObject), button.name);
	}

	/// <summary>
	/// Answers Yes on the confirmation window.
	/// </summary>
	public static void ConfirmYes()
	{
		Click(UI_Manage.GetInstance().uiWindowConfirm.buttonSelect);
	}

	/// <summary>
	/// What a new process sees: the save file reloaded and the save caches at their start values.
	/// </summary>
	public static void Restart()
	{
		EngineHost.PlayerPrefsPath = EngineHost.PlayerPrefsPath;
		typeof(GameDataSave).TypeInitializer.Invoke(null, null);
	}

	public static void Close()
	{
		EngineHost.ArrayLength = arrayLengthBefore;
	}

	public static void Browse(UI_WeaponMain weapon, WeaponType type, int id)
	{
		weapon.CurrentWeaponTypeCenter(type, false);
		weapon.SetCurrentID(id);
	}
}

[Collection("Engine")]
public class WeaponTests : IDisposable
{
	public void Dispose()
	{
		WeaponScene.Close();
	}

	[Fact]
	public void BuyThenEquipAndTooDearOpensTheStore()
	{
		UI_WeaponMain weapon = WeaponScene.Open(3000);
		UI_WeaponInfoWeaponInfo info = weapon.uiWeaponInfo.uiWeaponInfo;

		WeaponScene.Browse(weapon, WeaponType.Sword, 30010002);
		Assert.Equal(EquipButtonState.ShouldBuy, info.GetEquipButtonState());
		WeaponScene.Click(info.buttonEquip);
		Assert.Equal(EquipButtonState.NotEquiped, info.GetEquipButtonState());
		WeaponScene.Click(info.buttonEquip);

		WeaponScene.Restart();
		Assert.Equal(1000, GameDataSave.ReadGoldNumber());
		Assert.True(AssistCal.GetWeaponOwneds(30010002));
		Assert.Equal(30010002, PlayerPropertiesLoad.GetPlayerInfo().weaponID);

		WeaponScene.Browse(weapon, WeaponType.Sword, 30010003);
		WeaponScene.Click(info.buttonEquip);
		Assert.Equal(StoreShow.Coin, UI_Store.currentStoreShow);
		Assert.False(AssistCal.GetWeaponOwneds(30010003));
		Assert.Equal(1000, GameDataSave.ReadGoldNumber());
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
		GameObject warriorSocket = sockets.uiGemFusionItems[0].GemButtonBack.gameObject;

		WeaponScene.Browse(weapon, WeaponType.Sword, 30010002);
		Drop(bag, 40010001, warriorSocket);
		WeaponScene.Browse(weapon, WeaponType.Sword, 30010001);
		Drop(bag, 40010003, warriorSocket);
		Assert.Equal(-1, WeaponLoad.GetMyWeaponInfo(30010001).GemID1);
		Assert.Equal(new[] { 40010003, 40010001 }, GameDataSave.GemBags[0..2]);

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

		WeaponScene.Click(fusion.uiFunsionSingle.buttonFusion);
		Assert.False(GameDataSave.GemIsFusing[0]);
		Assert.Equal(5000, GameDataSave.ReadGoldNumber());

		fusion.uiFunsionSingle.uiGemItems[2].RecyclingGem();
		fusion.EquipedGem(2, 40010001);
		WeaponScene.Click(fusion.uiFunsionSingle.buttonFusion);
		Assert.True(GameDataSave.GemIsFusing[0]);
		Assert.True(ShellScene.RunUntil(() => fusion.uiFusingList.gameObject.activeSelf));
		WeaponScene.Click(fusion.uiFusingList.uiGemFusionItems[0].uiFusing.buttonFinishNow);

		Assert.False(GameDataSave.GemIsFusing[0]);
		Assert.Equal(5000 - 200 - 1000, GameDataSave.ReadGoldNumber());
		Assert.Contains(ResourceString.UIGemUpgradID[40010001], GameDataSave.GemBags);
	}

	/// <summary>
	/// Lets the bag gem with this ID go over the surface, as NGUI does at the end of a drag.
	/// </summary>
	static void Drop(UI_WeaponInfoGemBag bag, int gemID, GameObject surface)
	{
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
