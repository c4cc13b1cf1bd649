/*
 * Maps numeric ids to asset names and holds asset paths for configuration files, prefabs, scenes
 * and cubemaps. Ids come in families: potions at 3005xxxx, equipment at 3001xxxx to 3004xxxx, gems
 * at 4001xxxx to 4005xxxx, daily tasks at 6001xxxx and gift packs at 8001xxxx and 8002xxxx. Asset
 * suffixes often do not follow id order, so names have to be looked up by id rather than built
 * from the id's digits. All dictionaries are public static and mutable, and a missing key makes
 * the indexer throw KeyNotFoundException.
 */
using UnityEngine;
using System.Collections.Generic;
public class ResourceString  {
	
	/// <summary>
	/// These paths name assets without file extensions.
	/// </summary>
	public const string AnimationPara = "Configure/AnimationPara"; 
	public const string GamePlaceName  ="GameplacePrefab/GameCTRL";
	public const string attackCombinationStr ="Configure/attackCombination";
	public const string attackCombinationOutburstStr ="Configure/Outburst";
	public const string GemFileName = "Configure/gem";
	public const string WeaponFileName = "Configure/weapon";
	public const string LevelFileName = "Configure/level";
	public const string TalentFileName = "Configure/talent";
	public const string BattleLevelFileName = "Configure/battleLevel";
	public const string DailyBonusFileName = "Configure/DailyBonus";
	public const string GiftPackFileName = "Configure/GiftPack";
	public const string PotionFileName = "Configure/prop";
	public const string PlayerInitialiseFileName = "Configure/initialise";
	public const string EnemyFileName = "Configure/enemy";
	public const string DailyTaskFileName = "Configure/dailyTask";
	public const string AchievementFileName = "Configure/achievement";

	/// <summary>
	/// Sprite suffixes do not follow the ids: 30050003 gives potion_4 and 30050004 gives potion_3;
	/// the daily bonus table below swaps them the same way.
	/// </summary>
	public static Dictionary<int, string> UIPotionSpriteName = new Dictionary<int, string>{
		{30050001,"potion_1"},
		{30050002,"potion_2"},
		{30050003,"potion_4"},
		{30050004,"potion_3"},
		{30050005,"potion_5"}
	};

	public static Dictionary<int, string> UIPotionForDailyBonusName = new Dictionary<int, string>{
		{30050001,"Daily_Potion1"},
		{30050002,"Daily_Potion2"},
		{30050003,"Daily_Potion4"},
		{30050004,"Daily_Potion3"},
		{30050005,"Daily_Potion5"}
	};

	/// <summary>
	/// Turns a PotionType into the id that keys the two potion name tables above, e.g. Guardian
	/// gives 30050003, whose sprite is potion_4.
	/// </summary>
	public static Dictionary<PotionType, int> UIPotionID = new Dictionary<PotionType, int>{
		{PotionType.Health,30050001},
		{PotionType.Warrior,30050002},
		{PotionType.Guardian,30050003},
		{PotionType.Experience,30050004},
		{PotionType.Supreme,30050005}

	};

	/// <summary>
	/// Maps a gem id to the id one size tier up, keeping the last digit: 40010001 becomes 40020001,
	/// with the tier digit rising from 1 to 5. Several keys, including all three 4005 ids, map to
	/// themselves, so a lookup on them returns the input unchanged; the 4005 tier has only three
	/// ids.
	/// </summary>
	public static Dictionary<int, int> UIGemUpgradID = new Dictionary<int, int>{
		{40010001,40020001},
		{40010002,40020002},
		{40010003,40020003},
		{40010004,40020004},
		{40010005,40020005},
		{40020001,40030001},
		{40020002,40030002},
		{40020003,40030003},
		{40020004,40030004},
		{40020005,40030005},
		{40030001,40040001},
		{40030002,40040002},
		{40030003,40040003},
		{40030004,40040004},
		{40030005,40040005},
		{40040001,40050001},
		{40040002,40050002},
		{40040003,40050003},
		{40040004,40040004},
		{40040005,40040005},
		{40050001,40050001},
		{40050002,40050002},
		{40050003,40050003}
	};

	/// <summary>
	/// Tier digits 1 to 5 give the prefixes S, M, L, XL and XXL, while last digits 1 to 5 give
	/// suffixes in the order 1, 3, 5, 4, 2.
	/// </summary>
	public static Dictionary<int, string> UIGemSpriteName = new Dictionary<int, string>{
		{40010001,"Gem_S1"},
		{40010002,"Gem_S3"},
		{40010003,"Gem_S5"},
		{40010004,"Gem_S4"},
		{40010005,"Gem_S2"},
		{40020001,"Gem_M1"},
		{40020002,"Gem_M3"},
		{40020003,"Gem_M5"},
		{40020004,"Gem_M4"},
		{40020005,"Gem_M2"},
		{40030001,"Gem_L1"},
		{40030002,"Gem_L3"},
		{40030003,"Gem_L5"},
		{40030004,"Gem_L4"},
		{40030005,"Gem_L2"},
		{40040001,"Gem_XL1"},
		{40040002,"Gem_XL3"},
		{40040003,"Gem_XL5"},
		{40040004,"Gem_XL4"},
		{40040005,"Gem_XL2"},
		{40050001,"gem_XXL1"},
		{40050002,"gem_XXL3"},
		{40050003,"gem_XXL5"}
	};
	
	/// <summary>
	/// Same 23 keys as UIGemSpriteName; tiers 3 through 5 all share the L names.
	/// </summary>
	public static Dictionary<int, string> UIGemSpriteBackName = new Dictionary<int, string>{
		{40010001,"Hig_S_1"},
		{40010002,"Hig_S_3"},
		{40010003,"Hig_S_5"},
		{40010004,"Hig_S_4"},
		{40010005,"Hig_S_2"},
		{40020001,"Hig_M_1"},
		{40020002,"Hig_M_3"},
		{40020003,"Hig_M_5"},
		{40020004,"Hig_M_4"},
		{40020005,"Hig_M_2"},
		{40030001,"Hig_L_1"},
		{40030002,"Hig_L_3"},
		{40030003,"Hig_L_5"},
		{40030004,"Hig_L_4"},
		{40030005,"Hig_L_2"},
		{40040001,"Hig_L_1"},
		{40040002,"Hig_L_3"},
		{40040003,"Hig_L_5"},
		{40040004,"Hig_L_4"},
		{40040005,"Hig_L_2"},
		{40050001,"Hig_L_1"},
		{40050002,"Hig_L_3"},
		{40050003,"Hig_L_5"}
	};

	/// <summary>
	/// Chapters 1 to 9; the locked table below uses the same keys with _2 appended to each name.
	/// </summary>
	public static Dictionary<int, string> UIBattleLevelUnLock = new Dictionary<int, string>{
		{1,"chapter_1"},
		{2,"chapter_2"},
		{3,"chapter_3"},
		{4,"chapter_4"},
		{5,"chapter_5"},
		{6,"chapter_6"},
		{7,"chapter_7"},
		{8,"chapter_8"},
		{9,"chapter_9"}
	};

	public static Dictionary<int, string> UIBattleLevelLocked = new Dictionary<int, string>{
		{1,"chapter_1_2"},
		{2,"chapter_2_2"},
		{3,"chapter_3_2"},
		{4,"chapter_4_2"},
		{5,"chapter_5_2"},
		{6,"chapter_6_2"},
		{7,"chapter_7_2"},
		{8,"chapter_8_2"},
		{9,"chapter_9_2"}
	};

	/// <summary>
	/// Every value is true; its 37 keys are the same equipment ids used by EquipmentsName and
	/// UIEquipmentsSpriteName.
	/// </summary>
	public static Dictionary<int, bool> EquipmentsHave = new Dictionary<int, bool>{
		{30010001,true},
		{30010002,true},
		{30010003,true},
		{30010004,true},
		{30010005,true},
		{30010006,true},
		{30010007,true},
		{30010008,true},
		{30010009,true},
		{30010010,true},
		{30010011,true},

		{30020001,true},
		{30020002,true},
		{30020003,true},
		{30020004,true},
		{30020005,true},
		{30020006,true},
		{30020007,true},
		{30020008,true},
		{30020009,true},
		{30020010,true},

		{30030001,true},
		{30030002,true},
		{30030003,true},
		{30030004,true},
		{30030005,true},
		{30030006,true},
		{30030007,true},
		{30030008,true},

		{30040001,true},
		{30040002,true},
		{30040003,true},
		{30040004,true},
		{30040005,true},
		{30040006,true},
		{30040007,true},
		{30040008,true}
	};

	/// <summary>
	/// The first four digits give the slot: 3001 swords, 3002 shields, 3003 helmets, 3004 armor.
	/// Asset numbers differ from id order, e.g. 30010004 loads player_sword_11.
	/// </summary>
	public static Dictionary<int, string> EquipmentsName = new Dictionary<int, string>{
		{30010001,"player_sword_01"},
		{30010002,"player_sword_02"},
		{30010003,"player_sword_03"},
		{30010004,"player_sword_11"},
		{30010005,"player_sword_05"},
		{30010006,"player_sword_04"},
		{30010007,"player_sword_06"},
		{30010008,"player_sword_10"},
		{30010009,"player_sword_07"},
		{30010010,"player_sword_09"},
		{30010011,"player_sword_08"},

		{30020001,"player_shield_01"},
		{30020002,"player_shield_02"},
		{30020003,"player_shield_03"},
		{30020004,"player_shield_05"},
		{30020005,"player_shield_06"},
		{30020006,"player_shield_04"},
		{30020007,"player_shield_07"},
		{30020008,"player_shield_09"},
		{30020009,"player_shield_10"},
		{30020010,"player_shield_08"},

		{30030001,"player_helmet_01"},
		{30030002,"player_helmet_03"},
		{30030003,"player_helmet_02"},
		{30030004,"player_helmet_04"},
		{30030005,"player_helmet_05"},
		{30030006,"player_helmet_06"},
		{30030007,"player_helmet_07"},
		{30030008,"player_helmet_08"},
		
		{30040001,"player_armor_01"},
		{30040002,"player_armor_03"},
		{30040003,"player_armor_02"},
		{30040004,"player_armor_04"},
		{30040005,"player_armor_05"},
		{30040006,"player_armor_06"},
		{30040007,"player_armor_07"},
		{30040008,"player_armor_08"}
	};

	/// <summary>
	/// Follows the same id-to-number pairing as EquipmentsName for every entry, so 30010004 is
	/// Sword_11 here too.
	/// </summary>
	public static Dictionary<int, string> UIEquipmentsSpriteName = new Dictionary<int, string>{
		{30010001,"Sword_1"},
		{30010002,"Sword_2"},
		{30010003,"Sword_3"},
		{30010004,"Sword_11"},
		{30010005,"Sword_5"},
		{30010006,"Sword_4"},
		{30010007,"Sword_6"},
		{30010008,"Sword_10"},
		{30010009,"Sword_7"},
		{30010010,"Sword_9"},
		{30010011,"Sword_8"},
		
		{30020001,"Shield_1"},
		{30020002,"Shield_2"},
		{30020003,"Shield_3"},
		{30020004,"Shield_5"},
		{30020005,"Shield_6"},
		{30020006,"Shield_4"},
		{30020007,"Shield_7"},
		{30020008,"Shield_9"},
		{30020009,"Shield_10"},
		{30020010,"Shield_8"},
		
		{30030001,"Helmet_1"},
		{30030002,"Helmet_3"},
		{30030003,"Helmet_2"},
		{30030004,"Helmet_4"},
		{30030005,"Helmet_5"},
		{30030006,"Helmet_6"},
		{30030007,"Helmet_7"},
		{30030008,"Helmet_8"},
		
		{30040001,"Armor_1"},
		{30040002,"Armor_3"},
		{30040003,"Armor_2"},
		{30040004,"Armor_4"},
		{30040005,"Armor_5"},
		{30040006,"Armor_6"},
		{30040007,"Armor_7"},
		{30040008,"Armor_8"}
	};

	/// <summary>
	/// Indexed in parallel with CubemapName; all three cubemap entries name the same cubemap.
	/// </summary>
	public static string[] ScenesName = {
		"traning_01",
		"colosseo_01",
		"castle_01"
	};

	public static string[] CubemapName = {
		"cubemapstudiogrey",
		"cubemapstudiogrey",
		"cubemapstudiogrey"
	};

	/// <summary>
	/// Prefab paths for list items, written, like the Configure paths, without extensions.
	/// </summary>
	public const string UIWeaponItemName = "UIPrefab/WeaponItem";

	public const string UIWeaponGemItemName = "UIPrefab/GemItem";

	/// <summary>
	/// Nine task ids, one fewer than GlobalMacro.MaxDialyTaskKinds; the names do not follow id
	/// order.
	/// </summary>
	public static Dictionary<int, string> DailyTaskName= new Dictionary<int, string>{
		{60010001,"Ach_16"},

		{60010002,"Ach_7"},

		{60010003,"Ach_9"},
		
		{60010004,"Ach_4"},
		
		{60010005,"Ach_5"},
		
		{60010006,"Ach_6"},
		
		{60010007,"Ach_14"},

		{60010008,"Ach_10"},

		{60010009,"Ach_3"}
	};

	public const string UIAchievementItemName = "UIPrefab/AchievementItem";

	/// <summary>
	/// Its eight keys match those of UIString.GiftPackTitle, which holds the display title for each
	/// pack.
	/// </summary>
	public static Dictionary<int, string> GiftPackName= new Dictionary<int, string>{
		{80010001,"Pack_1"},
		
		{80010002,"Pack_2"},
		
		{80010003,"Pack_3"},

		{80020001,"Seven_Pack8"},

		{80020002,"Seven_Pack_gem1"},

		{80020003,"Seven_Pack_gem2"},

		{80020004,"Seven_Pack_gem3"},

		{80020005,"Seven_Pack_gem4"}
	};

	public const string UIBundlesItemName = "UIPrefab/BundlesItem";

	public const string UIBigLevelsItemName = "UIPrefab/UIBigLevelsItem";

	public const string UIRoleItemName = "UIPrefab/UI_Role_Item";
}
