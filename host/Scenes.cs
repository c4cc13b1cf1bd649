using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The host's tables, in place of Unity's scene and prefab files: which objects each scene holds, which
/// component each prefab path holds (with the few links and layouts a blank fill can't make), and how
/// long the inspector arrays are.
/// </summary>
public static class Scenes
{
	public const string First = "TransitionScene";

	static readonly WeaponType[] WeaponCarousel = { WeaponType.Sword, WeaponType.Shield, WeaponType.Helmet, WeaponType.Armor, WeaponType.Gem, WeaponType.Potion };

	/// <summary>Prefab paths whose component is not named after the path's last part.</summary>
	static readonly Dictionary<string, Type> Prefabs = new Dictionary<string, Type>
	{
		{ "GameplacePrefab/GameCTRL", typeof(GamePlayingCtrl) },
		{ ResourceString.UIAchievementItemName, typeof(UI_Achievement_AchievementItem) },
		{ "UIPrefab/UIBigLevelsItem", typeof(UI_FightingLevelBigItem) },
		{ "UIPrefab/WeaponItem", typeof(UIWeaponItem) },
		{ "UIPrefab/GemItem", typeof(UI_WeaponInfoGemLineItem) },
	};

	/// <summary>What a prefab holds beyond its blank fill: components the scripts look up, links, nesting.</summary>
	static readonly Dictionary<Type, Action<Component>> Layouts = new Dictionary<Type, Action<Component>>
	{
		{ typeof(UI_Achievement_AchievementItem), c => Nest(((UI_Achievement_AchievementItem)c).buttonCollected, ((UI_Achievement_AchievementItem)c).objectButtonCollected.transform) },
		{ typeof(UI_Role), c => ((UI_Role)c).gridTalents.gameObject.AddComponent<UIGrid>() },
		{ typeof(UI_Setting), c => { SliderMarks(((UI_Setting)c).sliderMusic); SliderMarks(((UI_Setting)c).sliderSFX); } },
		{ typeof(UI_FightingLevelRightLevelList), c => ((UI_FightingLevelRightLevelList)c).uiGrid.transform.parent = ((UI_FightingLevelRightLevelList)c).uiScrollPanel.transform },
		{ typeof(UI_WeaponMain), c => WeaponMain((UI_WeaponMain)c) },
		{ typeof(UI_WeaponInfoGemLineItem), c => ((UI_WeaponInfoGemLineItem)c).uiDragItem = ((UI_WeaponInfoGemLineItem)c).buttonFront.gameObject.AddComponent<MyExampleDragDropItem>() },
		{ typeof(GamePlayingCtrl), c => FightControl((GamePlayingCtrl)c) },
		{ typeof(UI_Fighting), c => Hud((UI_Fighting)c) },
		{ typeof(UI_Manage), c => Manage((UI_Manage)c) },
		{ typeof(UI_MainMenu), c => ExitGame(((UI_MainMenu)c).uiExitGame) },
		{ typeof(AudioController), c => { foreach (var f in typeof(AudioController).GetFields()) if (f.Name.StartsWith("Music_")) ((AudioSource)f.GetValue(c)).loop = true; } },
	};

	/// <summary>Inspector array lengths, as "Type.field", from the code's own constants and comments.</summary>
	static readonly Dictionary<string, int> ArrayLengths = new Dictionary<string, int>
	{
		{ "UI_SevenDayAndLimitedBuy_BonusList.uiBonusItems", 7 },
		{ "UI_SevenDayAndLimitedBuy_BundlesList.uiBundlesItems", 8 },
		{ "UI_Bundles_List.labelRewards", 4 },
		{ "UI_Store.buttonGoods", UI_Store.GoodsPerPage },
		{ "UI_Store.labelGoodsNumber", UI_Store.GoodsPerPage },
		{ "UI_Store.labelGoodsPrice", UI_Store.GoodsPerPage },
		{ "UI_Store.spriteGoods", UI_Store.GoodsPerPage },
		{ "UI_Achievement_DailyTaskList.uiDailyTaskItems", 4 },
		{ "UI_FightingLevels.buttonDifficulty", 3 },
		{ "UI_FightingLevelLeftMap.uiLeftMapItems", 7 },
		{ "UI_FightingLevelLeftMapItem.stars", 3 },
		{ "UI_FightingLevelBigItem.stars", 3 },
		{ "UI_WeaponInfoGemBag.uiGemLines", GlobalMacro.MaxGemBagUnLocked },
		{ "UIScrollViewChild_WeaponType.uiWeaponItems", WeaponCarousel.Length },
		{ "UI_WeaponInfoGemEquip.uiGemFusionItems", 3 },
		{ "UI_WeaponGemFusionSingle.uiGemItems", 3 },
		{ "UI_WeaponGemFusionFusingList.uiGemFusionItems", GlobalMacro.MaxGemFusingLines },
		{ "UI_Fighting.tutorialPrompts", Enum.GetValues(typeof(FightingTutorialState)).Length },
		{ "UIButtonAvoidCtrl.objectLeft", ParamLoader.MaxContinueAvoidNumber },
		{ "UIButtonAvoidCtrl.objectRight", ParamLoader.MaxContinueAvoidNumber },
		{ "UI_FightingWinGetCoins.spriteStarsFront", 3 },
		{ "UI_WeaponInfoProLabels.uiLabels", 3 },
		{ "UI_WeaponInfoProLabels.OneItem", 1 },
		{ "UI_WeaponInfoProLabels.TwoItem", 2 },
		{ "UI_WeaponInfoProLabels.ThreeItem", 3 },
	};

	public static void Register()
	{
		EngineHost.SceneBuilder = Build;
		EngineHost.ArrayLength = (owner, field) => ArrayLengths.TryGetValue(owner.Name + "." + field, out int n) ? n : 0;
		foreach (var prefab in Prefabs)
		{
			RegisterPrefab(prefab.Key, prefab.Value);
		}
		// A screen prefab "UIPrefab/X" holds the component X, as the creators load them.
		foreach (Type t in typeof(UIBase).Assembly.GetTypes())
		{
			if (typeof(Component).IsAssignableFrom(t) && !Prefabs.ContainsValue(t))
			{
				RegisterPrefab("UIPrefab/" + t.Name, t);
			}
		}
	}

	static void RegisterPrefab(string path, Type type)
	{
		EngineHost.RegisterPrefab(path, () => Create(path.Substring(path.LastIndexOf('/') + 1), type).gameObject);
	}

	/// <summary>A filled object with its layout, its tweens waiting to be played as an inspector leaves them.</summary>
	public static Component Create(string name, Type type, Transform parent = null)
	{
		Component c = EngineHost.CreateSceneObject(name, type, parent);
		if (Layouts.TryGetValue(type, out Action<Component> layout))
		{
			layout(c);
		}
		foreach (UITweener tween in c.GetComponentsInChildren<UITweener>(true))
		{
			tween.enabled = false;
		}
		return c;
	}

	static T Create<T>(string name, Transform parent = null) where T : Component
	{
		return (T)Create(name, typeof(T), parent);
	}

	static void Nest(Component child, Transform parent)
	{
		child.transform.parent = parent;
	}

	/// <summary>Builds the named scene: the loading scene, or one of the arenas.</summary>
	static void Build(string scene)
	{
		if (scene == First)
		{
			if (UI_Manage.GetInstance() == null)
			{
				CreatePersistent();
			}
			Create<GameLoadingCtrl>("GameLoadingCtrl");
			return;
		}
		int arena = Array.IndexOf(ResourceString.ScenesName, scene);
		Create<GamePlaceLoading>("GamePlace").currentScene = new[] { CurrentScene.Training, CurrentScene.Colosseo, CurrentScene.Castle }[arena];
		Create<GameSceneCtrl>("GameSceneCtrl");
	}

	/// <summary>The loading scene's objects that are kept across scenes.</summary>
	public static void CreatePersistent()
	{
		Create<GameSystemSetting>("GameSystemSetting");
		Create<AudioController>("AudioController");
		Create<AndroidUnityInteract>("AndroidUnityInteract");
		Create<BillingManager>("BillingManager");
		Create<UI_Manage>("UI_Manage");
		Create<UIGenneratePlayer>("UIGenneratePlayer");
	}

	/// <summary>The shared widgets wait switched off until a screen shows them.</summary>
	static void Manage(UI_Manage m)
	{
		foreach (Component c in new Component[] { m.uiCoinAndDiamond, m.uiWordsHints, m.uiWindowConfirm, m.uiGameLoading, m.uiScreenEffect.redShallowScreen, m.uiScreenEffect.redDeepScreen, m.uiScreenEffect.blackScreen })
		{
			c.gameObject.active = false;
		}
		m.uiScreenEffect.objectBlackBackground.active = false;
		// The result screens wait, switched off, under UI_Manage for the fight's flow to show them.
		Create<UI_FightingWinCtrl>("UI_FightingWinCtrl", m.transform).gameObject.active = false;
		Create<UI_FightingLoseMasterCtrl>("UI_FightingLoseMasterCtrl", m.transform).gameObject.active = false;
		m.uiTutorialNormal.MustKillFinger.active = false;
		Nest(m.uiCoinAndDiamond.buttonBack, m.uiCoinAndDiamond.objectBack.transform);
		// The confirmation window's two layouts: the plain controls and the "1" controls that show a price.
		UI_WindowConfirmation w = m.uiWindowConfirm;
		foreach (Component c in new Component[] { w.buttonClose, w.buttonOK, w.buttonCancel, w.buttonSelect, w.labelTitle, w.labelMiddleInfo }) Nest(c, w.objectWithoutMoney.transform);
		foreach (Component c in new Component[] { w.buttonClose1, w.buttonOK1, w.buttonCancel1, w.buttonSelect1, w.labelTitle1, w.labelMiddleInfo1, w.moneySprite, w.moneyLabel }) Nest(c, w.objectWithMoney.transform);
		Nest(w.labelOK, w.buttonOK.transform); Nest(w.labelSelect, w.buttonSelect.transform); Nest(w.labelCancel, w.buttonCancel.transform);
		Nest(w.labelOK1, w.buttonOK1.transform); Nest(w.labelSelect1, w.buttonSelect1.transform); Nest(w.labelCancel1, w.buttonCancel1.transform);
	}

	/// <summary>The exit dialog's two layouts: the "1" buttons go with the small ad, the "2" buttons without it.</summary>
	static void ExitGame(UI_MainMenu_ExitGame exit)
	{
		foreach (UIButton b in new[] { exit.buttonMoreGame1, exit.buttonClose1, exit.buttonSure1 }) Nest(b, exit.ShowingSmallExit.transform);
		foreach (UIButton b in new[] { exit.buttonMoreGame2, exit.buttonClose2, exit.buttonSure2 }) Nest(b, exit.NotShowingSmallExit.transform);
	}

	static void WeaponMain(UI_WeaponMain main)
	{
		main.gameObject.AddComponent<UIPanel>();
		main.uiScroll.gameObject.AddComponent<UIGrid>();
		main.uiWeaponType.gameObject.AddComponent<UIGrid>();
		for (int i = 0; i < WeaponCarousel.Length; i++)
		{
			main.uiWeaponType.uiWeaponItems[i].weaponType = WeaponCarousel[i];
		}
		main.uiWeaponInfo.uiWeaponInfo.gameObject.AddComponent<UIWidget>();
		// The links to panels elsewhere in the screen: the blank fill made copies of them, which go.
		UI_WeaponInfoGemBag bag = main.uiWeaponInfo.uiWeaponGenBag;
		UI_WeaponInfoGemEquip sockets = main.uiWeaponInfo.uiWeaponInfo.uiWeaponGemFusion;
		bag.uiGemFusion = Relink(bag.uiGemFusion, main.uiGemFusion);
		bag.uiWeaponInfoGemFusion = Relink(bag.uiWeaponInfoGemFusion, sockets);
		foreach (UI_WeaponGemFusionSingleItem slot in main.uiGemFusion.uiFunsionSingle.uiGemItems)
		{
			slot.myDropItem.uiGemBag = Relink(slot.myDropItem.uiGemBag, bag);
			slot.myDropItem.uiWeaponInfoGemFusion = Relink(slot.myDropItem.uiWeaponInfoGemFusion, sockets);
		}
		foreach (UI_WeaponInfoGemFusionItem socket in main.uiWeaponInfo.uiWeaponInfo.uiWeaponGemFusion.uiGemFusionItems)
		{
			socket.GemFront.gameObject.AddComponent<MyWeaponGemEquipedDragDropItem>();
		}
	}

	/// <summary>Points along a slider to drag it onto (the stand-in slider spans one unit): "sliderMusic0", "sliderMusic50", "sliderMusic100".</summary>
	static void SliderMarks(UISlider slider)
	{
		for (int percent = 0; percent <= 100; percent += 50)
		{
			Transform mark = new GameObject(slider.name + percent).transform;
			mark.parent = slider.transform;
			mark.localPosition = new Vector3(percent / 100f, 0f, 0f);
		}
	}

	static T Relink<T>(T copy, T real) where T : Component
	{
		UnityEngine.Object.DestroyImmediate(copy.gameObject);
		return real;
	}

	/// <summary>The HUD's controls sit in the windows that ShowCurrentWindow turns on and off.</summary>
	static void Hud(UI_Fighting hud)
	{
		foreach (Component c in new Component[] { hud.mustKillCtrl, hud.avoidCtrl, hud.buttonAvoidLeft, hud.buttonAvoidRight, hud.buttonShield, hud.spriteShield, hud.buttonPause })
		{
			Nest(c, hud.fightingWindow.transform);
		}
		foreach (Component c in new Component[] { hud.spriteMyBlood, hud.labelMyBlood, hud.spriteAIBlood, hud.labelAIBlood, hud.spriteShieldNumber, hud.labelShieldNumber })
		{
			Nest(c, hud.bloodWindow.transform);
		}
		Nest(hud.buttonSkip, hud.skipWindow.transform);
		// Each tutorial prompt's words, named after its state.
		for (int i = 0; i < hud.tutorialPrompts.Length; i++) hud.tutorialPrompts[i].AddComponent<UILabel>().text = ((FightingTutorialState)i).ToString();
	}

	/// <summary>The fight's controller prefab also holds the fight scene's own objects.</summary>
	static void FightControl(GamePlayingCtrl ctrl)
	{
		Create<TutorialStageControl>("TutorialStageControl", ctrl.transform);
		Create<PlayerShaderEffectsCtrl>("PlayerShaderEffectsCtrl", ctrl.transform);
		Create<MySwipeRecognizer>("MySwipeRecognizer", ctrl.transform);
	}
}
