/*
 * Keeps the game's saved state in Unity PlayerPrefs and mirrors most of it in static fields, so
 * repeated reads do not go back to storage. Most items follow one pattern: a key constant, a
 * cached value and a _Has_Read flag. Init* loads the key once, falling back to the field's current
 * value or a literal; Read* calls Init* while the flag is unset; Save* writes both the cache and
 * the key. Arrays are stored as one key per slot (key name plus index). Table data such as
 * weapons, gems, talents, tasks, battle levels and gift packs goes into dictionaries, serialised
 * per entry with LitJson, plus a JSON list of their IDs. ReadAllDatasWhenStarts runs the loaders
 * up front, but some groups, such as the gem fusion slots and the fight counters, load only when
 * their own Read methods are called.
 */
using UnityEngine;
using System.Collections.Generic;
using LitJson;

/// <summary>
/// Holds no instance state: every field and method is static, so the caches and _Has_Read flags
/// last for the whole process and nothing in the class resets them. Many public arrays and ID lists
/// are edited directly by callers and then written with the matching Save method, so storage
/// changes only when that Save runs.
/// </summary>
public class GameDataSave {
	/// <summary>
	/// The game version.
	/// </summary>
	const string Game_Version = "Game_Version";
	/// <summary>
	/// Written by SaveGameVersion and used by ReadGameVersion as the fallback, so ReadGameVersion
	/// returns 1 both on a fresh install and after SaveGameVersion, and cannot tell the two apart.
	/// </summary>
	public const int Game_Version_Default = 1;
	/// <summary>
	/// The is music on name.
	/// </summary>
	const string IsMusicOnName = "IsMusicOnName";
	/// <summary>
	/// Prefix for the five bag-unlock keys: slot i is stored under this string with i appended, so
	/// slot 2 lives under GemBagUnLocked_Name2. The other per-slot arrays in this class build their
	/// keys the same way.
	/// </summary>
	const string GemBagUnLocked_Name = "GemBagUnLocked_Name";
	/// <summary>
	/// Fallback for InitIsMusicOn when no setting is stored. It is a public static rather than a
	/// const, so other code can change it, but the change only affects what is read if it happens
	/// before the first load.
	/// </summary>
	public static int IsMusicOnValueDefaultValue = 100;
	/// <summary>
	/// The is music on value.
	/// </summary>
	static int IsMusicOnValue = 100;
	/// <summary>
	/// Once true, ReadIsMusicOn returns IsMusicOnValue without touching PlayerPrefs; InitIsMusicOn
	/// and SaveIsMusicOn both set it. Every other _Has_Read flag in this class plays the same role
	/// for its own value.
	/// </summary>
	static bool IsMusicOn_Has_Read = false;
	public static bool GemBagUnLocked_Has_Read = false;
	/// <summary>
	/// Holds the live unlock state of the five bags and also their defaults. InitGemBagUnLocked
	/// passes each slot's current value as the PlayerPrefs fallback, so on a fresh install slots 0
	/// and 1 read as unlocked and slots 2 to 4 as locked.
	/// </summary>
	public static bool[] GemBagUnLocked = new bool[5]{true, true, false, false, false};
	const string IsSFXOnName = "IsSFXOnName";
	public static int IsSFXOnValueDefaultValue = 100;
	/// <summary>
	/// The is SFX on value.
	/// </summary>
	static int IsSFXOnValue = IsSFXOnValueDefaultValue;
	static bool IsSFXOn_Has_Read = false;
	const string PushPermitName = "PushPermitName";
	/// <summary>
	/// PlayerPrefs has no boolean setter, so this and every other flag here is stored as 1 or 0. It
	/// is read back as true for any stored value above 0.
	/// </summary>
	public static bool PushPermitValueDefaultValue = true;
	/// <summary>
	/// The push permit value.
	/// </summary>
	static bool PushPermitValue = true;
	static bool PushPermit_Has_Read = false;
	const string Is_First_Time_Start_Game = "Is_First_Time_Start_Game";
	/// <summary>
	/// The gold number.
	/// </summary>
	const string Gold_Number = "Gold_Number";
	/// <summary>
	/// Cached coin count. SaveGoldNumber compares the new amount against this cache to credit the
	/// coin achievement, so the cache must already hold the loaded value when the first save
	/// happens; ReadAllDatasWhenStarts loads it through InitGoldNumber.
	/// </summary>
	static int Gold_Number_Value = 0;
	static bool Gold_Number_Has_Read = false;
	/// <summary>
	/// The gem number.
	/// </summary>
	const string Diamond_Number = "Diamond_Number";
	static int Diamond_Number_Value = 0;
	static bool Diamond_Number_Has_Read = false;
	/// <summary>
	/// The exp number.
	/// </summary>
	const string Exp_Number = "Exp_Number";
	static int Exp_Number_Value = 0;
	static bool Exp_Number_Has_Read = false;
	/// <summary>
	/// The player current blood number.
	/// </summary>
	const string Player_Current_Blood_Percent = "Player_Current_Blood_Percent";
	/// <summary>
	/// Blood as a whole percent, 0 to 100, of the max at the last save. It starts at 100, which
	/// ReadPlayerCurrentBlood treats as full health for whatever max it is given, so a fresh
	/// install starts at full blood.
	/// </summary>
	static int Current_Blood_Percent_Value = 100;
	const string Player_Current_Blood = "Player_Current_Blood";
	const string Player_Max_Blood = "Player_Max_Blood";
	/// <summary>
	/// Absolute blood values from the last save. ReadPlayerCurrentBlood returns Current_Blood_Value
	/// unchanged only when the percent is below 100 and it is called with the same max as
	/// Max_Blood_Value.
	/// </summary>
	static int Current_Blood_Value = 0;
	static int Max_Blood_Value = 0;
	static bool Current_Blood_Has_Read = false;
	/// <summary>
	/// The is full blood.
	/// </summary>
	const string IsFullBloodName = "IsFullBloodName";
	public static bool IsFullBloodValueDefaultValue = true;
	static bool IsFullBloodValue = true;
	static bool IsFullBlood_Has_Read = false;
	/*Weapon*/
	const string WeaponInfo_Name = "WeaponInfo_Name";
	const string WeaponInfoIDsName = "WeaponInfoIDsName";
	/// <summary>
	/// Weapon entries keyed by ID, filled by SaveWeaponInfo while data is loaded or by
	/// InitWeaponInfo from stored JSON. ReadWeaponInfo indexes it directly, so asking for an ID
	/// that is not present throws KeyNotFoundException.
	/// </summary>
	static Dictionary<int, WeaponInfo> WeaponInfoDic = new Dictionary<int, WeaponInfo> ();
	static bool WeaponInfo_Has_Read = false;
	/// <summary>
	/// IDs that LoadWeaponInfoOver writes to storage. On a later run InitWeaponInfo reads only the
	/// JSON keys for the IDs listed here, so an entry stored by SaveWeaponInfo whose ID was not
	/// added to this list is not reloaded.
	/// </summary>
	public static List<int> WeaponInfoIDs = new List<int> ();
	const string MyWeapon_Info = "MyWeapon_Info";
	const string myWeaponInfoIDsName = "myWeaponInfoIDsName";
	/// <summary>
	/// Player-held weapon entries keyed by ID. They are stored one JSON string per ID, like the
	/// weapon table, but under their own key prefix.
	/// </summary>
	static Dictionary<int, MyWeaponInfo> myWeaponInfoDic = new Dictionary<int, MyWeaponInfo> ();
	static bool My_Weapon_Info_Has_Read = false;
	/// <summary>
	/// Unlike WeaponInfoIDs, this list is kept up to date by SaveMyWeaponInfo itself, which appends
	/// each new ID and rewrites the stored list at once.
	/// </summary>
	public static List<int> myWeaponInfoIDs = new List<int> ();
	/*Swords*/
	const string Sword_Number = "Sword_Number";
	static int Sword_Number_Value = 0;
	static bool Sword_Number_Has_Read = false;
	const string Sword_ID_Array = "Sword_ID_Array";
	public static bool Sword_ID_Has_Read = false;
	/// <summary>
	/// Thirty slots, of which only the first ReadSwordNumber() are saved and loaded; the rest keep
	/// whatever is in memory, which is 0 at start. The shield, helmet, armor and gem ID arrays and
	/// the matching owned arrays use the same layout.
	/// </summary>
	public static int[] SwordIDs = new int[30];
	const string Sword_Owned = "Sword_Owned";
	public static bool Sword_Owned_Has_Read = false;
	public static bool[] SwordOwned = new bool[30];
	/*Shiledes*/
	const string Shield_Number = "Shield_Number";
	static int Shield_Number_Value = 0;
	static bool Shield_Number_Has_Read = false;
	const string Shield_ID_Array = "Shield_ID_Array";
	public static bool Shield_ID_Has_Read = false;
	public static int[] ShieldIDs = new int[30];
	const string Shield_Owned = "Shield_Owned";
	public static bool Shield_Owned_Has_Read = false;
	public static bool[] ShieldOwned = new bool[30];
	/*Helmetes*/
	const string Helmet_Number = "Helmet_Number";
	static int Helmet_Number_Value = 0;
	static bool Helmet_Number_Has_Read = false;
	const string Helmet_ID_Array = "Helmet_ID_Array";
	public static bool Helmet_ID_Has_Read = false;
	public static int[] HelmetIDs = new int[30];
	const string Helmet_Owned = "Helmet_Owned";
	public static bool Helmet_Owned_Has_Read = false;
	public static bool[] HelmetOwned = new bool[30];
	/*Armores*/
	const string Armor_Number = "Armor_Number";
	static int Armor_Number_Value = 0;
	static bool Armor_Number_Has_Read = false;
	const string Armor_ID_Array = "Armor_ID_Array";
	public static bool Armor_ID_Has_Read = false;
	public static int[] ArmorIDs = new int[30];
	const string Armor_Owned = "Armor_Owned";
	public static bool Armor_Owned_Has_Read = false;
	public static bool[] ArmorOwned = new bool[30];
	/*Gems*/
	const string Gem_Number = "Gem_Number";
	static int Gem_Number_Value = 0;
	static bool Gem_Number_Has_Read = false;
	const string Gem_ID_Array = "Gem_ID_Array";
	public static bool Gem_ID_Has_Read = false;
	public static int[] GemIDs = new int[30];

	const string GemInfo_Name = "GemInfo_Name";
	const string GemInfoIDsName = "GemInfoIDsName";
	static Dictionary<int, GemInfo> GemInfoDic = new Dictionary<int, GemInfo> ();
	static bool Gem_Info_Has_Read = false;
	public static List<int> GemInfoIDs = new List<int> ();

	const string GemBags_Array = "GemBags_Array";
	public static bool GemBags_Has_Read = false;
	/// <summary>
	/// Per-slot fallbacks used by InitGemBags when a bag key is absent: slot 0 starts with the ID
	/// listed first, and slots 1 to 24 start with -1.
	/// </summary>
	public static int[] GemBags_Default = new int[25]{40010003, -1, -1, -1, -1, -1, -1, -1, -1, -1, 
		-1, -1, -1, -1, -1, -1, -1, -1, -1, -1, 
		-1, -1, -1, -1, -1};
	/// <summary>
	/// Live bag contents. Until InitGemBags fills it from storage or GemBags_Default, it holds 25
	/// zeros rather than the defaults, so anything reading it before then sees zeros.
	/// </summary>
	public static int[] GemBags = new int[25];

	const string Rare_Gem_ID_Name = "Rare_Gem_ID_Name";
	const string Rare_Gem_Info = "Rare_Gem_Info";

	/// <summary>
	/// Gem Fusion
	/// </summary>
	const string Gem_Fusion1_Has_Gem_Name = "Gem_Fusion1_Has_Gem_Name";
	const string Gem_Fusion1_IDs_Name = "Gem_Fusion1_IDs_Name";
	/// <summary>
	/// Three fusion input slots, kept as two parallel arrays: whether slot i holds a gem, and which
	/// gem ID. ClearGemFusionHasGems resets them to false and -1. They have no _Has_Read flag and
	/// ReadAllDatasWhenStarts does not load them, so they keep these initial values until
	/// ReadGemFusionHasGems is called.
	/// </summary>
	public static bool[] GemFusion1HasGem = new bool[3]{false, false, false};
	public static int[] GemFusion1IDs = new int[3]{-1, -1, -1};

	const string GemFusingIsUnlock_Name = "GemFusingIsUnlock_Name";
	public static bool GemFusingIsUnlock_Has_Read = false;
	/// <summary>
	/// Only the first of the three fusing slots is unlocked by default. InitGemFusingIsUnlock uses
	/// these values as the fallbacks, so that is what a fresh install reads.
	/// </summary>
	public static bool[] GemFusingIsUnlock = new bool[3]{true, false, false};

	const string GemIsFusing_Name = "GemIsFusing_Name";
	public static bool GemIsFusing_Has_Read = false;
	/// <summary>
	/// All three slots start as not fusing. InitGemIsFusing uses these values as fallbacks, just as
	/// InitGemFusingIsUnlock does.
	/// </summary>
	public static bool[] GemIsFusing = new bool[3]{false, false, false};

	const string Gem_Fusing_ID_Name = "Gem_Fusing_ID_Name";
	/// <summary>
	/// Per fusing slot: the ID being produced, its GemLevel and its start time. Like the fusion
	/// input slots, these three arrays are saved and read only through explicit calls and have no
	/// _Has_Read flag.
	/// </summary>
	public static int[] Gem_Fusing_ID = new int[3]{0, 0, 0};
	const string Gem_Fusing_Level_Name = "Gem_Fusing_Level_Name";
	/// <summary>
	/// Elements start at the enum's zero value. ReadGemFusingID also falls back to 0 cast to
	/// GemLevel when a slot key is absent.
	/// </summary>
	public static GemLevel[] Gem_Fusing_Level = new GemLevel[3];

	const string Gem_Fusing_Start_Time_Name = "Gem_Fusing_Start_Time_Name";
	/// <summary>
	/// Kept as long and written through strings, because PlayerPrefs offers only int, float and
	/// string setters.
	/// </summary>
	public static long[] Gem_Fusing_Start_Time = new long[3]{0, 0, 0};

	/*Player Properties*/
	const string PlayerInfo_Name = "PlayerInfo_Name";
	/// <summary>
	/// Holds a single MyPlayerProperties object, not a dictionary. InitPlayerInfo replaces it with
	/// the object deserialised from the one PlayerInfo_Name key; SavePlayerInfo replaces it with
	/// the object it is given.
	/// </summary>
	static MyPlayerProperties PlayerInfoDic = new MyPlayerProperties ();
	static bool PlayerInfo_Has_Read = false;
	/*AI Info*/
	const string AI_Info = "AI_Info";
	/*LevelSumNumber*/
	const string LevelSumNumberName = "LevelSumNumberName";
	/// <summary>
	/// Fallback for InitLevelSumNumber when nothing is stored, so a fresh install reads 30.
	/// </summary>
	static int LevelSumNumberValue = 30;
	static bool LevelSumNumber_Has_Read = false;
	/*Level Up*/
	const string LevelUpInfo_Name = "LevelUpInfo_Name";
	const string LevelUpInfoIDsName = "LevelUpInfoIDsName";
	static Dictionary<int, LevelUpInfo> LevelUpInfoDic = new Dictionary<int, LevelUpInfo> ();
	static bool LevelUpInfo_Has_Read = false;
	public static List<int> LevelUpInfoIDs = new List<int> ();
	/*PlayerCurrentLevel*/
	const string PlayerCurrentLevelName = "PlayerCurrentLevelName";
	/// <summary>
	/// Passed as the fallback by InitPlayerCurrentLevel, so a fresh install reads level 1.
	/// </summary>
	static int PlayerCurrentLevelValue = 1;
	static bool PlayerCurrentLevel_Has_Read = false;
	/*TalentSumNumber*/
	const string TalentSum_Number = "TalentSum_Number";
	static int TalentSum_Number_Value = 0;
	static bool TalentSum_Number_Has_Read = false;
	const string TalentPoints_Number = "TalentPoints_Number";
	static int TalentPoints_Number_Value = 0;
	static bool TalentPoints_Number_Has_Read = false;
	const string TalentIDs_Array = "TalentIDs_Array";
	public static bool TalentIDs_Has_Read = false;
	/// <summary>
	/// Unlike the equipment arrays, the three talent arrays are always saved and loaded in full,
	/// all 30 slots, with no stored count. Missing keys keep the in-memory value, which is 0 or
	/// false at start.
	/// </summary>
	public static int[] TalentIDs = new int[30];

	const string TalentOwned_Array = "TalentOwned_Array";
	public static bool TalentOwned_Has_Read = false;
	public static bool[] TalentOwned = new bool[30];

	const string TalentCurrentSkillsNum_Array = "TalentCurrentSkillsNum_Array";
	public static bool TalentCurrentSkillsNum_Has_Read = false;
	public static int[] TalentCurrentSkillsNum = new int[30];

	const string TalentInfo_Name = "TalentInfo_Name";
	const string TalentInfoIDsName = "TalentInfoIDsName";
	static Dictionary<int, TalentInfo> TalentInfoDic = new Dictionary<int, TalentInfo> ();
	static bool TalentInfo_Has_Read = false;
	public static List<int> TalentInfoIDs = new List<int> ();
	const string Talent_Properties_Info = "Talent_Properties_Info";

	/*Potion*/
	const string PotionNumberName = "PotionNumberName";
	/// <summary>
	/// Fallback count for every potion type in ReadPotionNumber. Each type has its own key, so a
	/// type that has never been saved reads this value. The field is public, so other code can
	/// change what unsaved types read.
	/// </summary>
	public static int PotionNumberValue = 1;
	const string Potion_Info = "Potion_Info";
	const string PotionIDs_Array = "PotionIDs_Array";
	public static bool PotionIDs_Has_Read = false;
	/// <summary>
	/// Five slots that start at 1 and serve as their own fallbacks in InitPotionIDs, so slots that
	/// were never saved keep reading 1.
	/// </summary>
	public static int[] PotionIDs = new int[5]{1, 1, 1, 1, 1};
	/*Dialy Task*/
	const string DialyTask_Number = "DialyTask_Number";
	const string DialyTaskInfo_Name = "DialyTaskInfo_Name";
	const string DialyTaskInfoIDsName = "DialyTaskInfoIDsName";
	static Dictionary<int, DailyTaskInfo> DialyTaskInfoDic = new Dictionary<int, DailyTaskInfo> ();
	static bool DialyTaskInfo_Has_Read = false;
	public static List<int> DialyTaskInfoIDs = new List<int> ();
	const string DialyTaskIDs_Array = "DialyTaskIDs_Array";
	public static bool DialyTaskIDs_Has_Read = false;
	/// <summary>
	/// Ten slots, always saved and loaded in full by SaveDialyTaskIDs and InitDialyTaskIDs.
	/// </summary>
	public static int[] DialyTaskIDs = new int[10];
	/*Achievement Task*/
	const string Achievement_Number = "Achievement_Number";
	const string AchievementInfo_Name = "AchievementInfo_Name";
	const string AchievementInfoIDsName = "AchievementInfoIDsName";
	static Dictionary<int, AchievementInfo> AchievementInfoDic = new Dictionary<int, AchievementInfo> ();
	static bool AchievementInfo_Has_Read = false;
	public static List<int> AchievementInfoIDs = new List<int> ();
	/*Achievement Task Data*/
	const string AchievementIDs_Array = "AchievementIDs_Array";
	public static bool AchievementIDs_Has_Read = false;
	public static int[] AchievementIDs = new int[30];
	const string AchievementRewarded_Array = "AchievementRewarded_Array";
	public static bool AchievementRewarded_Has_Read = false;
	/// <summary>
	/// Thirty int slots, saved and loaded in full. Missing keys keep the in-memory value, which is
	/// 0 at start.
	/// </summary>
	public static int[] AchievementRewarded = new int[30];

	const string Achievement_Reward_BattleLevel = "Achievement_Reward_BattleLevel";

	const string Achievement_GainCoins = "Achievement_GainCoins";

	const string Achievement_KillEnemy = "Achievement_KillEnemy";

	const string Achievement_FusionRareGem = "Achievement_FusionRareGem";

	const string Achievement_GainGems = "Achievement_GainGems";

	const string Achievement_GemEquip = "Achievement_GemEquip";

	const string Achievement_GemFusion = "Achievement_GemFusion";

	const string Achievement_ShieldDefendSuccess = "Achievement_ShieldDefendSuccess";
	/// <summary>
	/// In-memory running totals for shield, sword and avoid successes and for must-kill. The
	/// matching Add methods only increment these, and nothing reaches storage until
	/// SaveFightingSuccessAchievement. ReadFightingSuccessAchievement has to run first; otherwise a
	/// save writes back counts that began at zero instead of the stored totals.
	/// </summary>
	static int Achievement_ShieldDefendSuccessValue = 0;

	const string Achievement_SwordDefendSuccess = "Achievement_SwordDefendSuccess";
	static int Achievement_SwordDefendSuccessValue = 0;

	const string Achievement_AvoidSuccess = "Achievement_AvoidSuccess";
	static int Achievement_AvoidSuccessValue = 0;

	const string Achievement_DrunkPotion = "Achievement_DrunkPotion";

	const string Achievement_OwnedWeapon = "Achievement_OwnedWeapon";

	const string Achievement_GainThreeStar = "Achievement_GainThreeStar";

	const string Achievement_MustKill = "Achievement_MustKill";
	static int AchievementMustKillValue = 0;

	const string Achievement_RewardLevel = "Achievement_RewardLevel";

	const string Achievement_LastLevel = "Achievement_LastLevel";

	const string Achievement_AllStarsEachDiff = "Achievement_AllStarsEachDiff";

	/*Dialy Task Data*/
	const string DialyTask_Today = "DialyTask_Today";
	const string DialyTaskTodayIDs_Array = "DialyTaskTodayIDs_Array";
	public static bool DialyTaskTodayIDs_Has_Read = false;
	public static int[] DialyTaskTodayIDs = new int[4];
	const string DialyTaskTodayRewards_Array = "DialyTaskToday_Reward_Array";
	public static bool DialyTaskTodayRewards_Has_Read = false;
	/// <summary>
	/// One collected flag for each of today's four tasks, saved as 1 or 0 per slot.
	/// ClearDialyTaskTodayRewards sets them all to false and saves them.
	/// </summary>
	public static bool[] DialyTaskTodayRewards = new bool[4]{ false, false, false, false };

	const string DialyTask_CollectReward = "DialyTask_CollectReward";

	const string DialyTask_KillEnemy = "DialyTask_KillEnemy";

	const string DialyTask_GemEquip = "DialyTask_GemEquip";

	const string DialyTask_GemFusion = "DialyTask_GemFusion";

	const string DialyTask_ShieldDefendSuccess = "DialyTask_ShieldDefendSuccess";
	/// <summary>
	/// Daily counterparts of the achievement fight totals. The Add methods only increment these in
	/// memory; ReadFightingSuccessDialyTask loads them and SaveFightingSuccessDialyTask writes
	/// them.
	/// </summary>
	static int DialyTask_ShieldDefendSuccessValue = 0;

	const string DialyTask_SwordDefendSuccess = "DialyTask_SwordDefendSuccess";
	static int DialyTask_SwordDefendSuccessValue = 0;

	const string DialyTask_AvoidSuccess = "DialyTask_AvoidSuccess";
	static int DialyTask_AvoidSuccessValue = 0;

	const string DialyTask_DrunkPotion = "DialyTask_DrunkPotion";

	const string DialyTask_MustKill = "DialyTask_MustKill";
	static int DialyTaskMustKillValue = 0;

	const string DialyTask_GainThreeStar = "DialyTask_GainThreeStar";

	/*BattleLevel*/
	const string BattleLevel_Sum_Number = "BattleLevel_Sum_Number";

	const string BattleLevelInfo_Name = "BattleLevelInfo_Name";
	const string BattleLevelInfoIDsName = "BattleLevelInfoIDsName";
	static Dictionary<int, BattleLevelInfo> BattleLevelInfoDic = new Dictionary<int, BattleLevelInfo> ();
	static bool BattleLevelInfo_Has_Read = false;
	public static List<int> BattleLevelInfoIDs = new List<int> ();

	const string BattleChapterInfo_Name = "BattleChapterInfo_Name";
	const string BattleChapterInfoIDsName = "BattleChapterInfoIDsName";
	/// <summary>
	/// Keyed by difficultyID * 10000 + chapterID, so chapters with the same ID under different
	/// difficulties do not collide: chapter 3 on difficulty 2 gets key 20003. Chapter IDs must stay
	/// below 10000 for keys to be distinct, and BattleChapterInfoIDs must hold these combined keys
	/// for InitBattleChapterInfo to find the stored entries.
	/// </summary>
	static Dictionary<int, BattleChapterInfo> BattleChapterInfoDic = new Dictionary<int, BattleChapterInfo> ();
	static bool BattleChapterInfo_Has_Read = false;
	public static List<int> BattleChapterInfoIDs = new List<int> ();

	const string BattleDifficultyInfo_Name = "BattleDifficultyInfo_Name";
	const string BattleDifficultyInfoIDsName = "BattleDifficultyInfoIDsName";
	static Dictionary<int, BattleDifficultyInfo> BattleDifficultyInfoDic = new Dictionary<int, BattleDifficultyInfo> ();
	static bool BattleDifficultyInfo_Has_Read = false;
	public static List<int> BattleDifficultyInfoIDs = new List<int> ();

	const string CurrentBattleDifficultyIDName = "CurrentBattleDifficultyIDName";
	/// <summary>
	/// Starts at 1 and is the fallback in InitCurrentBattleDifficultyID, so a fresh install reads
	/// difficulty 1.
	/// </summary>
	static int CurrentBattleDifficultyIDValue = 1;
	static bool CurrentBattleDifficultyID_Has_Read = false;

	const string CurrentBattleChapterIDName = "CurrentBattleChapterIDName";
	/// <summary>
	/// Starts at 0, but InitCurrentBattleChapterID falls back to a literal 10, so on a fresh
	/// install ReadCurrentBattleChapterID returns 10, not this 0. The level ID below works the same
	/// way.
	/// </summary>
	static int CurrentBattleChapterIDValue = 0;
	static bool CurrentBattleChapterID_Has_Read = false;

	const string CurrentBattleLevelIDName = "CurrentBattleLevelIDName";
	static int CurrentBattleLevelIDValue = 0;
	static bool CurrentBattleLevelID_Has_Read = false;
	/*Scene*/
	const string SceneID = "SceneID";
	/*AI*/
	const string AI_Current_ID = "AI_Current_ID";
	/// <summary>
	/// Fallback for ReadAICurrentID, which reads PlayerPrefs directly on every call and keeps no
	/// cache.
	/// </summary>
	static int AI_Current_ID_Default = 201;
	/*Gift Pack*/
	const string GiftPackSumNumberName = "GiftPackSumNumberName";
	/// <summary>
	/// Starts at 0, but InitGiftPackSumNumber falls back to a literal 10, so a fresh install reads
	/// 10. DailyBonusSumNumberValue works the same way.
	/// </summary>
	static int GiftPackSumNumberValue = 0;
	static bool GiftPackSumNumber_Has_Read = false;
	const string GiftPackInfo_Name = "GiftPackInfo_Name";
	const string GiftPackInfoIDsName = "GiftPackInfoIDsName";
	static Dictionary<int, GiftPackInfo> GiftPackInfoDic = new Dictionary<int, GiftPackInfo> ();
	static bool GiftPackInfo_Has_Read = false;
	public static List<int> GiftPackInfoIDs = new List<int> ();
	const string FinishedFirstLevelName = "FinishedFirstLevelName";
	static bool FinishedFirstLevelValue = false;
	static bool FinishedFirstLevel_Has_Read = false;

	/*LimitedTime*/
	const string LimitedTimeLastShowTimeName = "LimitedTimeLastShowTimeName";
	const string LimitedTimeContinueTimeName = "LimitedTimeContinueTimeName";
	/// <summary>
	/// Kept in storage as decimal text, since PlayerPrefs has no long setter. This field's 0, as
	/// text, is the fallback on first load.
	/// </summary>
	static long LimitedTimeLastShowTimeValue = 0;
	static bool LimitedTimeLastShowTime_Has_Read = false;
	// Nothing saves the offer's length, so the default is the one UI_MainMenu's day check is built on
	// (continueTime / (4*60*60*4) whole days): 16 hours.
	static long LimitedTimeContinueTimeValue = 4 * 60 * 60 * 4;
	static bool LimitedTimeContinueTime_Has_Read = false;

	/*Daily bonus*/
	const string DailyBonusSumNumberName = "DailyBonusSumNumberName";
	static int DailyBonusSumNumberValue = 0;
	static bool DailyBonusSumNumber_Has_Read = false;
	const string DailyBonusInfo_Name = "DailyBonusInfo_Name";
	const string DailyBonusInfoIDsName = "DailyBonusInfoIDsName";
	static Dictionary<int, DailyBonusInfo> DailyBonusInfoDic = new Dictionary<int, DailyBonusInfo> ();
	static bool DailyBonusInfo_Has_Read = false;
	public static List<int> DailyBonusInfoIDs = new List<int> ();
	const string DailyBonusUpdateTimeName = "DailyBonusUpdateTimeName";
	/// <summary>
	/// Stored as decimal text and parsed with long.Parse on load; a fresh install reads 0.
	/// </summary>
	static long DailyBonusUpdateTimeValue = 0;
	static bool DailyBonusUpdateTime_Has_Read = false;
	const string DailyBonusCurrentIDName = "DailyBonusCurrentIDName";
	/// <summary>
	/// Starts at 0 and is passed as the fallback by InitDailyBonusCurrentID, as the reward-days
	/// field below is by its loader.
	/// </summary>
	static int DailyBonusCurrentIDValue = 0;
	static bool DailyBonusCurrentID_Has_Read = false;
	const string DailyBonusRewardDaysName = "DailyBonusRewardDaysName";
	static int DailyBonusRewardDaysValue = 0;
	static bool DailyBonusRewardDays_Has_Read = false;

	/// <summary>
	/// has gained gems
	/// </summary>
	const string HasGainedGemsName = "HasGainedGemsName";
	static bool HasGainedGemsValue = false;
	static bool HasGainedGems_Has_Read = false;

	/// <summary>
	/// equip gems TutorialFinished
	/// </summary>
	const string EquipGemsTutorialFinishedName = "EquipGemsTutorialFinishedName";
	static bool EquipGemsTutorialFinishedValue = false;
	static bool EquipGemsTutorialFinished_Has_Read = false;

	/// <summary>
	/// CanShow5Stars
	/// </summary>
	const string CanShow5StarsName = "CanShow5StarsName";
	static bool CanShow5StarsValue = false;
	static bool CanShow5Stars_Has_Read = false;

	/// <summary>
	/// HaveShow5Stars
	/// </summary>
	const string HaveShow5StarsName = "HaveShow5StarsName";
	static bool HaveShow5StarsValue = false;
	static bool HaveShow5Stars_Has_Read = false;

	/// <summary>
	/// HaveShowRoleTutorial
	/// </summary>
	const string HaveShowRoleTutorialName = "HaveShowRoleTutorialName";
	static bool HaveShowRoleTutorialValue = false;
	static bool HaveShowRoleTutorial_Has_Read = false;

	/// <summary>
	/// HaveShowBuyBetterWeaponTutorial
	/// </summary>
	const string HaveShowBuyBetterWeaponTutorialName = "HaveShowBuyBetterWeaponTutorialName";
	static bool HaveShowBuyBetterWeaponTutorialValue = false;
	static bool HaveShowBuyBetterWeaponTutorial_Has_Read = false;

	/// <summary>
	/// HaveShowEquipBetterWeaponTutorial
	/// </summary>
	const string HaveShowEquipBetterWeaponTutorialName = "HaveShowEquipBetterWeaponTutorialName";
	static bool HaveShowEquipBetterWeaponTutorialValue = false;
	static bool HaveShowEquipBetterWeaponTutorial_Has_Read = false;

	/// <summary>
	/// HasBuyedSkillPointsTimes
	/// </summary>
	const string HasBuyedSkillPointsTimesName = "HasBuyedSkillPointsTimesName";
	/// <summary>
	/// Plain purchase count, cached like the other ints and read as 0 on a fresh install.
	/// </summary>
	static int HasBuyedSkillPointsTimesValue = 0;
	static bool HasBuyedSkillPointsTimes_Has_Read = false;

	/// <summary>
	/// DifficultyHasUnlock
	/// </summary>
	const string DifficultyHasUnlock_Array = "DifficultyHasUnlock_Array";
	public static bool DifficultyHasUnlock_Has_Read = false;
	/// <summary>
	/// Only the first of three difficulties is unlocked by default; InitDifficultyHasUnlock uses
	/// these values as the fallbacks.
	/// </summary>
	public static bool[] DifficultyHasUnlock = new bool[3]{true, false, false};


	/// <summary>
	/// HaveShowUnlockDifficulty2Tutorial
	/// </summary>
	const string HaveShowUnlockDifficulty2TutorialName = "HaveShowUnlockDifficulty2TutorialName";
	static bool HaveShowUnlockDifficulty2TutorialValue = false;
	static bool HaveShowUnlockDifficulty2Tutorial_Has_Read = false;
	/// <summary>
	/// HaveShowUnlockDifficulty3Tutorial
	/// </summary>
	const string HaveShowUnlockDifficulty3TutorialName = "HaveShowUnlockDifficulty3TutorialName";
	static bool HaveShowUnlockDifficulty3TutorialValue = false;
	static bool HaveShowUnlockDifficulty3Tutorial_Has_Read = false;
	/// <summary>
	/// LastBattlePlayerWined
	/// </summary>
	const string LastBattlePlayerWinedName = "LastBattlePlayerWinedName";
	static bool LastBattlePlayerWinedValue = false;
	static bool LastBattlePlayerWined_Has_Read = false;
	/// MoreGameClicked
	const string MoreGameClickedName = "MoreGameClickedName";
	static bool MoreGameClickedValue = false;
	static bool MoreGameClicked_Has_Read = false;
	/// GetHealthPotionTime
	const string LastGetHealthPotionTimeName = "LastGetHealthPotionTimeName";
	/// <summary>
	/// Fallback on first load, so a fresh install reads -1. It is stored as decimal text, like the
	/// other long values.
	/// </summary>
	static long LastGetHealthPotionTimeValue = -1;
	static bool LastGetHealthPotionTime_Has_Read = false;

	const string FlurryFirstLoadingStartName = "FlurryFirstLoadingStartName";
	/// <summary>
	/// Fallback used by InitFlurryFirstLoadingStart; the End group below has the same shape.
	/// </summary>
	public static bool FlurryFirstLoadingStartValueDefaultValue = false;
	static bool FlurryFirstLoadingStartValue = false;
	static bool FlurryFirstLoadingStart_Has_Read = false;

	const string FlurryFirstLoadingEndName = "FlurryFirstLoadingEndName";
	public static bool FlurryFirstLoadingEndValueDefaultValue = false;
	static bool FlurryFirstLoadingEndValue = false;
	static bool FlurryFirstLoadingEnd_Has_Read = false;

	/// <summary>
	/// Loads every cached value and array in one pass, so later Read calls are served from memory.
	/// Each Init returns at once when its flag is set, so calling this twice, or after individual
	/// reads, reloads nothing. The count-driven array loaders call their Read*Number themselves, so
	/// their order here does not matter. Not loaded here: the gem fusion slots, the fusing IDs,
	/// levels and start times, the fight counters, and every value kept only in PlayerPrefs without
	/// a cache, such as the achievement and daily task tallies.
	/// </summary>
	public static void ReadAllDatasWhenStarts ()
	{
		InitIsMusicOn ();
		InitIsSFXOn ();
		InitPushPermit ();
		InitGoldNumber ();
		InitDiamondNumber ();
		InitExpNumber ();
		InitCurrentBlood ();
		InitWeaponInfo ();
		InitMyWeaponInfo ();
		InitSwordNumber ();
		InitSwordIDs ();
		InitSwordOwned ();
		InitShieldNumber ();
		InitShieldIDs ();
		InitShieldOwned ();
		InitHelmetNumber ();
		InitHelmetIDs ();
		InitHelmetOwned ();
		InitArmorNumber ();
		InitArmorIDs ();
		InitArmorOwned ();
		InitGemNumber ();
		InitGemIDs ();
		InitGemInfo ();
		InitGemBags ();
		InitDialyTaskIDs ();
		InitPlayerInfo ();
		InitLevelUpInfo ();
		InitDailyBonusInfo ();
		InitGiftPackInfo ();
		InitTalentInfo ();
		InitTalentIDs ();
		InitTalentOwned ();
		InitTalentCurrentSkillsNum ();
		InitDialyTaskInfo ();
		InitAchievementInfo ();
		InitBattleLevelInfo ();
		InitBattleChapterInfo ();
		InitBattleDifficultyInfo ();
		InitTalentSumNumber ();
		InitTalentPoints ();
		InitPlayerCurrentLevel ();
		InitLevelSumNumber ();
		InitDailyBonusSumNumber ();
		InitGiftPackSumNumber ();
		InitGemBagUnLocked ();
		InitGemFusingIsUnlock ();
		InitGemIsFusing ();
		InitDailyBonusUpdateTime ();
		InitDailyBonusCurrentID ();
		InitDailyBonusRewardDays ();
		InitFinishedFirstLevel ();
		InitLimitedTimeLastShowTime ();
		InitLimitedTimeContinueTime ();
		InitHasGainedGems ();
		InitEquipGemsTutorialFinished ();
		InitCanShow5Stars ();
		InitHaveShow5Stars ();
		InitHaveShowRoleTutorial ();
		InitHaveShowBuyBetterWeaponTutorial ();
		InitHaveShowEquipBetterWeaponTutorial ();
		InitHasBuyedSkillPointsTimes ();
		InitDifficultyHasUnlock ();
		InitHaveShowUnlockDifficulty2Tutorial ();
		InitHaveShowUnlockDifficulty3Tutorial ();
		InitCurrentBattleChapterID ();
		InitCurrentBattleDifficultyID ();
		InitCurrentBattleLevelID ();
		InitLastBattlePlayerWined ();
		InitIsFullBlood ();
		InitAchievementIDs ();
		InitAchievementRewarded ();
		InitPotionIDs ();
		InitDialyTaskTodayIDs ();
		InitDialyTaskTodayRewards ();
		InitMoreGameClicked ();
		InitLastGetHealthPotionTime ();
		InitFlurryFirstLoadingStart ();
		InitFlurryFirstLoadingEnd ();
	}

	/// <summary>
	/// Takes no argument and always writes Game_Version_Default.
	/// </summary>
	public static void SaveGameVersion ()
	{
		PlayerPrefs.SetInt (Game_Version, Game_Version_Default);
	}

	/// <summary>
	/// Reads PlayerPrefs directly on every call, with no cache or flag.
	/// </summary>
	public static int ReadGameVersion ()
	{
		return PlayerPrefs.GetInt (Game_Version, Game_Version_Default);
	}

	/// <summary>
	/// Sets the flag along with the cache, so a later ReadIsMusicOn returns this value without
	/// reloading. The int is stored as given, with no range check; the SFX setter below behaves the
	/// same way.
	/// </summary>
	public static void SaveIsMusicOn (int IsMusicOn)
	{
		IsMusicOn_Has_Read = true;
		IsMusicOnValue = IsMusicOn;
		PlayerPrefs.SetInt (IsMusicOnName, IsMusicOnValue);
	}

	public static int ReadIsMusicOn ()
	{
		if (!IsMusicOn_Has_Read) {
			InitIsMusicOn ();
		}
		return IsMusicOnValue;
	}

	/// <summary>
	/// Loads the stored value once; PlayerPrefs.GetInt returns the fallback when the key is absent.
	/// The inner flag check makes a second call do nothing, so ReadAllDatasWhenStarts and
	/// ReadIsMusicOn can both call it.
	/// </summary>
	static void InitIsMusicOn ()
	{
		if (!IsMusicOn_Has_Read) {
			IsMusicOnValue = PlayerPrefs.GetInt (IsMusicOnName, IsMusicOnValueDefaultValue);
			IsMusicOn_Has_Read = true;
		}
	}

	/// <summary>
	/// Returns nothing; callers read the public GemBagUnLocked array after this makes sure it has
	/// been loaded. The other void Read methods for arrays follow the same pattern.
	/// </summary>
	public static void ReadGemBagUnLocked ()
	{
		if (!GemBagUnLocked_Has_Read) {
			InitGemBagUnLocked ();
		}
	}

	/// <summary>
	/// Writes all five slots from the public array, so callers change GemBagUnLocked first and call
	/// this afterwards. Setting the flag makes any later InitGemBagUnLocked a no-op, since memory
	/// and storage now agree.
	/// </summary>
	public static void SaveGemBagUnLocked ()
	{
		GemBagUnLocked_Has_Read = true;

		for (int i = 0; i < 5; i++) {
			PlayerPrefs.SetInt (GemBagUnLocked_Name + i.ToString (), GemBagUnLocked [i] ? 1 : 0);
		}
	}

	/// <summary>
	/// Sets the flag before the loop, then loads each slot with its current in-memory value as the
	/// fallback, so the defaults come from the GemBagUnLocked initialiser. Any stored value above 0
	/// reads as unlocked.
	/// </summary>
	public static void InitGemBagUnLocked ()
	{
		if (!GemBagUnLocked_Has_Read) {
			GemBagUnLocked_Has_Read = true;
			for (int i = 0; i < 5; i++) {
				GemBagUnLocked [i] = PlayerPrefs.GetInt (GemBagUnLocked_Name + i.ToString (), GemBagUnLocked [i] ? 1 : 0) > 0;
			}
		}
	}

	public static void SaveIsSFXOn (int IsSFXOn)
	{
		IsSFXOn_Has_Read = true;
		IsSFXOnValue = IsSFXOn;
		PlayerPrefs.SetInt (IsSFXOnName, IsSFXOn);
	}

	public static int ReadIsSFXOn ()
	{
		if (!IsSFXOn_Has_Read) {
			InitIsSFXOn ();
		}
		return IsSFXOnValue;
	}

	static void InitIsSFXOn ()
	{
		if (!IsSFXOn_Has_Read) {
			IsSFXOnValue = PlayerPrefs.GetInt (IsSFXOnName, IsSFXOnValueDefaultValue);
			IsSFXOn_Has_Read = true;
		}
	}


	/// <summary>
	/// Turning the permit off also calls AndroidUnityInteract.cancleAllNotification; turning it on
	/// stores the value without that call.
	/// </summary>
	public static void SavePushPermit (bool PushPermit)
	{
		PushPermit_Has_Read = true;
		PushPermitValue = PushPermit;
		PlayerPrefs.SetInt (PushPermitName, PushPermit ? 1 : 0);
		if (!PushPermit) {
			AndroidUnityInteract.cancleAllNotification ();
		}
	}

	public static bool ReadPushPermit ()
	{
		if (!PushPermit_Has_Read) {
			InitPushPermit ();
		}
		return PushPermitValue;
	}

	/// <summary>
	/// Converts the public default to 1 or 0 as the fallback, and treats any stored value above 0
	/// as permitted.
	/// </summary>
	static void InitPushPermit ()
	{
		if (!PushPermit_Has_Read) {
			PushPermitValue = PlayerPrefs.GetInt (PushPermitName, PushPermitValueDefaultValue ? 1 : 0) > 0;
			PushPermit_Has_Read = true;
		}
	}

	/// <summary>
	/// Stored without a cache or flag, so each read goes to PlayerPrefs.
	/// </summary>
	public static void SaveIsFirstTimeStartGame (bool value)
	{
		PlayerPrefs.SetInt (Is_First_Time_Start_Game, value ? 1 : 0);
	}

	/// <summary>
	/// Reads PlayerPrefs directly with fallback 1, so a fresh install reads true. Only a stored
	/// value equal to 1 reads true, unlike the cached flags here, which accept any value above 0.
	/// </summary>
	public static bool ReadIsFirstTimeStartGame ()
	{
		return PlayerPrefs.GetInt (Is_First_Time_Start_Game, 1) == 1;
	}

	/// <summary>
	/// Credits only increases to the coin achievement, measured against the cache before it is
	/// overwritten. With 100 cached, saving 150 adds 50 through AddAchievementGainCoins, while
	/// saving 80 adds nothing, so spending never lowers the tally. This is why the cache is updated
	/// after the comparison.
	/// </summary>
	public static void SaveGoldNumber (int coinNumber)
	{
		int currentGold = Gold_Number_Value;
		if (coinNumber > currentGold) {
			AddAchievementGainCoins (coinNumber - currentGold);
		}
		Gold_Number_Has_Read = true;
		Gold_Number_Value = coinNumber;
		PlayerPrefs.SetInt (Gold_Number, coinNumber);
	}

	public static int ReadGoldNumber ()
	{
		if (!Gold_Number_Has_Read) {
			InitGoldNumber ();
		}
		return Gold_Number_Value;
	}

	/// <summary>
	/// Falls back to the field's current value, which is 0 at start.
	/// </summary>
	static void InitGoldNumber ()
	{
		if (!Gold_Number_Has_Read) {
			Gold_Number_Value = PlayerPrefs.GetInt (Gold_Number, Gold_Number_Value);
			Gold_Number_Has_Read = true;
		}
	}

	public static void SaveDiamondNumber (int diamondNumber)
	{
		Diamond_Number_Has_Read = true;
		Diamond_Number_Value = diamondNumber;
		PlayerPrefs.SetInt (Diamond_Number, diamondNumber);
	}

	public static int ReadDiamondNumber ()
	{
		if (!Diamond_Number_Has_Read) {
			InitDiamondNumber ();
		}
		return Diamond_Number_Value;
	}

	static void InitDiamondNumber ()
	{
		if (!Diamond_Number_Has_Read) {
			Diamond_Number_Value = PlayerPrefs.GetInt (Diamond_Number, Diamond_Number_Value);
			Diamond_Number_Has_Read = true;
		}
	}

	/// <summary>
	/// Updates the cache and the key but leaves the flag unchanged. If no read has happened yet,
	/// the next ReadExpNumber reloads from PlayerPrefs, which by then holds this same value.
	/// </summary>
	public static void SaveExpNumber (int diamondNumber)
	{
		Exp_Number_Value = diamondNumber;
		PlayerPrefs.SetInt (Exp_Number, diamondNumber);
	}

	public static int ReadExpNumber ()
	{
		if (!Exp_Number_Has_Read) {
			InitExpNumber ();
		}
		return Exp_Number_Value;
	}

	static void InitExpNumber ()
	{
		if (!Exp_Number_Has_Read) {
			Exp_Number_Value = PlayerPrefs.GetInt (Exp_Number, 0);
			Exp_Number_Has_Read = true;
		}
	}

	/// <summary>
	/// Clamps a current value above the max to the max and records 100. Otherwise the percent is
	/// rounded up, so any blood above 0 keeps at least 1 percent: 37 of 120 is 30.83, stored as 31.
	/// All three values go to both the cache and storage.
	/// </summary>
	public static void SavePlayerCurrentBlood (int CurrentBlood, int maxBlood)
	{
		int bloodPercent = 0;
		if (CurrentBlood >= maxBlood) {
			bloodPercent = 100;
			CurrentBlood = maxBlood;
		} else {
			bloodPercent = (int)Mathf.Ceil ((float)CurrentBlood / (float)maxBlood * 100f);
		}
		bloodPercent = Mathf.Min (bloodPercent, 100);
		Current_Blood_Percent_Value = bloodPercent;
		Current_Blood_Value = CurrentBlood;
		Max_Blood_Value = maxBlood;
		PlayerPrefs.SetInt (Player_Current_Blood_Percent, Current_Blood_Percent_Value);
		PlayerPrefs.SetInt (Player_Current_Blood, Current_Blood_Value);
		PlayerPrefs.SetInt (Player_Max_Blood, Max_Blood_Value);
	}

	/// <summary>
	/// The result depends on the max the caller passes now. At 100 percent it returns that max
	/// outright. Below 100 with a different max, it recomputes ceil(percent / 100 * max), capped at
	/// the max, so 31 percent with a max of 200 gives 62. With the same max as saved, it returns
	/// the stored current value.
	/// </summary>
	public static int ReadPlayerCurrentBlood (int maxBlood)
	{
		if (!Current_Blood_Has_Read) {
			InitCurrentBlood ();
		}

		if (Current_Blood_Percent_Value == 100) {
			Current_Blood_Value = maxBlood;
			Max_Blood_Value = maxBlood;
		} else {
			// Only Current_Blood_Value is updated in this branch, not Max_Blood_Value, so a later
			// call with the same new max recomputes from the percent again instead of reusing the
			// stored current value.
			if (maxBlood != Max_Blood_Value) {
				Current_Blood_Value = (int)Mathf.Ceil ((float)Current_Blood_Percent_Value / 100f * (float)maxBlood);
				Current_Blood_Value = Mathf.Min (Current_Blood_Value, maxBlood);
			}
		}
		return Current_Blood_Value;
	}

	/// <summary>
	/// Each fallback is the field's current value (100, 0 and 0 at start), so before any save the
	/// percent path reports full blood.
	/// </summary>
	static void InitCurrentBlood ()
	{
		if (!Current_Blood_Has_Read) {
			Current_Blood_Percent_Value = PlayerPrefs.GetInt (Player_Current_Blood_Percent, Current_Blood_Percent_Value);
			Current_Blood_Value = PlayerPrefs.GetInt (Player_Current_Blood, Current_Blood_Value);
			Max_Blood_Value = PlayerPrefs.GetInt (Player_Max_Blood, Max_Blood_Value);
			Current_Blood_Has_Read = true;
		}
	}

	/// <summary>
	/// Storing false also calls AndroidUnityInteract.cancleAllNotification, as SavePushPermit does.
	/// </summary>
	public static void SaveIsFullBlood (bool IsFullBlood)
	{
		IsFullBlood_Has_Read = true;
		IsFullBloodValue = IsFullBlood;
		PlayerPrefs.SetInt (IsFullBloodName, IsFullBlood ? 1 : 0);
		if (!IsFullBlood) {
			AndroidUnityInteract.cancleAllNotification ();
		}
	}

	public static bool ReadIsFullBlood ()
	{
		if (!IsFullBlood_Has_Read) {
			InitIsFullBlood ();
		}
		return IsFullBloodValue;
	}

	static void InitIsFullBlood ()
	{
		if (!IsFullBlood_Has_Read) {
			IsFullBloodValue = PlayerPrefs.GetInt (IsFullBloodName, IsFullBloodValueDefaultValue ? 1 : 0) > 0;
			IsFullBlood_Has_Read = true;
		}
	}

	/// <summary>
	/// Inserts or replaces the entry by ID, then writes that entry's JSON under WeaponInfo_Name
	/// plus the ID, such as WeaponInfo_Name12 for ID 12. Neither WeaponInfoIDs nor the read flag is
	/// touched. For the entry to reload on a later run, its ID must be in WeaponInfoIDs when
	/// LoadWeaponInfoOver runs.
	/// </summary>
	public static void SaveWeaponInfo (WeaponInfo weaponInfo)
	{
		if (WeaponInfoDic.ContainsKey (weaponInfo.ID)) {
			WeaponInfoDic [weaponInfo.ID] = weaponInfo;
		} else {
			WeaponInfoDic.Add (weaponInfo.ID, weaponInfo);
		}
		PlayerPrefs.SetString (WeaponInfo_Name + weaponInfo.ID.ToString (), JsonMapper.ToJson (WeaponInfoDic [weaponInfo.ID]));
	}

	public static WeaponInfo ReadWeaponInfo (int ID)
	{
		if (!WeaponInfo_Has_Read) {
			InitWeaponInfo ();
		}
		return WeaponInfoDic [ID];
	}

	/// <summary>
	/// Persists the ID list and marks the dictionary loaded. Without the flag, the next
	/// ReadWeaponInfo would run InitWeaponInfo, whose Add calls throw ArgumentException for IDs
	/// that SaveWeaponInfo already put into the dictionary.
	/// </summary>
	public static void LoadWeaponInfoOver ()
	{
		SaveWeaponInfoIDs ();
		WeaponInfo_Has_Read = true;
	}

	static void SaveWeaponInfoIDs ()
	{
		PlayerPrefs.SetString (WeaponInfoIDsName, JsonMapper.ToJson (WeaponInfoIDs));
	}

	/// <summary>
	/// Replaces the public list object rather than refilling it, so code holding the old list does
	/// not see the loaded IDs. A null result becomes an empty list, which leaves the dictionary
	/// empty.
	/// </summary>
	static void ReadWeaponInfoIDs ()
	{
		WeaponInfoIDs = JsonMapper.ToObject<List<int>> (PlayerPrefs.GetString (WeaponInfoIDsName, string.Empty));
		if (WeaponInfoIDs == null) {
			WeaponInfoIDs = new List<int> ();
		}
	}

	/// <summary>
	/// Rebuilds the dictionary from the ID list, reading one JSON key per ID. It uses Add, so a
	/// duplicate ID in the stored list throws ArgumentException. An ID without a stored JSON key is
	/// passed to the deserialiser as an empty string.
	/// </summary>
	static void InitWeaponInfo ()
	{
		if (!WeaponInfo_Has_Read) {
			ReadWeaponInfoIDs ();
			for (int i = 0; i < WeaponInfoIDs.Count; i++) {
				WeaponInfoDic.Add (WeaponInfoIDs [i], JsonMapper.ToObject<WeaponInfo> (PlayerPrefs.GetString (WeaponInfo_Name + WeaponInfoIDs [i].ToString (), string.Empty)));
			}
			WeaponInfo_Has_Read = true;
		}
	}

	/// <summary>
	/// Same insert-or-replace as SaveWeaponInfo, but it also records new IDs. The first save of an
	/// ID appends it, rewrites the stored ID list and marks the dictionary loaded, so
	/// ReadMyWeaponInfo will not run InitMyWeaponInfo afterwards. Saving an ID that is already
	/// listed only rewrites its JSON.
	/// </summary>
	public static void SaveMyWeaponInfo (MyWeaponInfo myWeaponInfo)
	{
		if (myWeaponInfoDic.ContainsKey (myWeaponInfo.ID)) {
			myWeaponInfoDic [myWeaponInfo.ID] = myWeaponInfo;
		} else {
			myWeaponInfoDic.Add (myWeaponInfo.ID, myWeaponInfo);
		}
		if (!myWeaponInfoIDs.Contains (myWeaponInfo.ID)) {
			My_Weapon_Info_Has_Read = true;
			myWeaponInfoIDs.Add (myWeaponInfo.ID);
			SaveMyWeaponInfoIDs ();
		}
		PlayerPrefs.SetString (MyWeapon_Info + myWeaponInfo.ID.ToString (), JsonMapper.ToJson (myWeaponInfoDic [myWeaponInfo.ID]));
	}

	/// <summary>
	/// Indexes the dictionary directly, so an ID that was never saved or loaded throws
	/// KeyNotFoundException.
	/// </summary>
	public static MyWeaponInfo ReadMyWeaponInfo (int ID)
	{
		if (!My_Weapon_Info_Has_Read) {
			InitMyWeaponInfo ();
		}
		return myWeaponInfoDic [ID];
	}

	static void SaveMyWeaponInfoIDs ()
	{
		PlayerPrefs.SetString (myWeaponInfoIDsName, JsonMapper.ToJson (myWeaponInfoIDs));
	}

	static void ReadMyWeaponInfoIDs ()
	{
		myWeaponInfoIDs = JsonMapper.ToObject<List<int>> (PlayerPrefs.GetString (myWeaponInfoIDsName, string.Empty));
		if (myWeaponInfoIDs == null) {
			myWeaponInfoIDs = new List<int> ();
		}
	}

	public static void InitMyWeaponInfo ()
	{
		if (!My_Weapon_Info_Has_Read) {
			ReadMyWeaponInfoIDs ();
			for (int i = 0; i < myWeaponInfoIDs.Count; i++) {
				myWeaponInfoDic.Add (myWeaponInfoIDs [i], JsonMapper.ToObject<MyWeaponInfo> (PlayerPrefs.GetString (MyWeapon_Info + myWeaponInfoIDs [i].ToString (), string.Empty)));
			}
			My_Weapon_Info_Has_Read = true;
		}
	}

	/// <summary>
	/// Save and Read Sword
	/// </summary>
	/// <param name="SwordNumber">Sword number.</param>
	public static void SaveSwordNumber (int SwordNumber)
	{
		// The count bounds every SwordIDs and SwordOwned save and load, so set it before calling
		// SaveSwordIDs or SaveSwordOwned. Lowering it leaves the higher slot keys in storage,
		// where they are no longer read.
		Sword_Number_Has_Read = true;
		Sword_Number_Value = SwordNumber;
		PlayerPrefs.SetInt (Sword_Number, SwordNumber);
	}

	public static int ReadSwordNumber ()
	{
		if (!Sword_Number_Has_Read) {
			InitSwordNumber ();
		}
		return Sword_Number_Value;
	}

	/// <summary>
	/// Falls back to 10, whereas the shield, helmet, armor and gem counts fall back to 0. On a
	/// fresh install InitSwordIDs therefore reads ten slots, each 0 because its key is absent.
	/// </summary>
	static void InitSwordNumber ()
	{
		if (!Sword_Number_Has_Read) {
			Sword_Number_Value = PlayerPrefs.GetInt (Sword_Number, 10);
			Sword_Number_Has_Read = true;
		}
	}

	public static void ReadSwordIDs ()
	{
		if (!Sword_ID_Has_Read) {
			InitSwordIDs ();
		}
	}

	/// <summary>
	/// Writes slots 0 to count - 1, one key each; slot 3 goes under Sword_ID_Array3. The count
	/// check only logs with Debug.LogError and does not cap the loop. SwordIDs has 30 slots, so the
	/// count must stay at or below 30.
	/// </summary>
	public static void SaveSwordIDs ()
	{
		Sword_ID_Has_Read = true;
		int number = ReadSwordNumber ();
		if (number > 30) {
			Debug.LogError ("Sword is out of Max!");
		}
		for (int i = 0; i < number; i++) {
			PlayerPrefs.SetInt (Sword_ID_Array + i.ToString (), SwordIDs [i]);
		}
	}

	/// <summary>
	/// Slots from the count up to 29 are left as they are in memory. Missing keys among the first
	/// count slots read as 0.
	/// </summary>
	public static void InitSwordIDs ()
	{
		if (!Sword_ID_Has_Read) {
			int number = ReadSwordNumber ();
			if (number > 30) {
				Debug.LogError ("Sword is out of Max!");
			}
			for (int i = 0; i < number; i++) {
				SwordIDs [i] = PlayerPrefs.GetInt (Sword_ID_Array + i.ToString (), 0);
			}
			Sword_ID_Has_Read = true;
		}
	}

	public static void ReadSwordOwned ()
	{
		if (!Sword_Owned_Has_Read) {
			InitSwordOwned ();
		}
	}

	/// <summary>
	/// Writes 1 or 0 for each of the first ReadSwordNumber() slots; the same count limit as
	/// SaveSwordIDs applies.
	/// </summary>
	public static void SaveSwordOwned ()
	{
		Sword_Owned_Has_Read = true;
		int number = ReadSwordNumber ();
		if (number > 30) {
			Debug.LogError ("Sword is out of Max!");
		}
		for (int i = 0; i < number; i++) {
			PlayerPrefs.SetInt (Sword_Owned + i.ToString (), SwordOwned [i] ? 1 : 0);
		}
	}

	/// <summary>
	/// A slot reads as owned when its stored value is above 0, and a missing key reads as not
	/// owned. The flag is set before the loop, as in the other owned loaders.
	/// </summary>
	public static void InitSwordOwned ()
	{
		if (!Sword_Owned_Has_Read) {
			Sword_Owned_Has_Read = true;
			int number = ReadSwordNumber ();
			if (number > 30) {
				Debug.LogError ("Sword is out of Max!");
			}
			for (int i = 0; i < number; i++) {
				SwordOwned [i] = PlayerPrefs.GetInt (Sword_Owned + i.ToString (), 0) > 0;
			}
		}
	}

	/// <summary>
	/// Save and Read Shield
	/// </summary>
	/// <param name="ShieldNumber">Shield number.</param>
	public static void SaveShieldNumber (int ShieldNumber)
	{
		Shield_Number_Has_Read = true;
		Shield_Number_Value = ShieldNumber;
		PlayerPrefs.SetInt (Shield_Number, ShieldNumber);
	}

	public static int ReadShieldNumber ()
	{
		if (!Shield_Number_Has_Read) {
			InitShieldNumber ();
		}
		return Shield_Number_Value;
	}

	/// <summary>
	/// Falls back to 0, so on a fresh install InitShieldIDs and InitShieldOwned read no slots, and
	/// the arrays keep their zero and false initial values. The helmet, armor and gem counts behave
	/// the same way.
	/// </summary>
	static void InitShieldNumber ()
	{
		if (!Shield_Number_Has_Read) {
			Shield_Number_Value = PlayerPrefs.GetInt (Shield_Number, 0);
			Shield_Number_Has_Read = true;
		}
	}

	public static void ReadShieldIDs ()
	{
		if (!Shield_ID_Has_Read) {
			InitShieldIDs ();
		}
	}

	/// <summary>
	/// Same as SaveSwordIDs but driven by ReadShieldNumber. The count must be set first and stay at
	/// or below 30.
	/// </summary>
	public static void SaveShieldIDs ()
	{
		Shield_ID_Has_Read = true;
		int number = ReadShieldNumber ();
		if (number > 30) {
			Debug.LogError ("Shield is out of Max!");
		}
		for (int i = 0; i < number; i++) {
			PlayerPrefs.SetInt (Shield_ID_Array + i.ToString (), ShieldIDs [i]);
		}
	}

	public static void InitShieldIDs ()
	{
		if (!Shield_ID_Has_Read) {
			int number = ReadShieldNumber ();
			if (number > 30) {
				Debug.LogError ("Shield is out of Max!");
			}
			for (int i = 0; i < number; i++) {
				ShieldIDs [i] = PlayerPrefs.GetInt (Shield_ID_Array + i.ToString (), 0);
			}
			Shield_ID_Has_Read = true;
		}
	}

	public static void ReadShieldOwned ()
	{
		if (!Shield_Owned_Has_Read) {
			InitShieldOwned ();
		}
	}

	public static void SaveShieldOwned ()
	{
		Shield_Owned_Has_Read = true;
		int number = ReadShieldNumber ();
		if (number > 30) {
			Debug.LogError ("Shield is out of Max!");
		}
		for (int i = 0; i < number; i++) {
			PlayerPrefs.SetInt (Shield_Owned + i.ToString (), ShieldOwned [i] ? 1 : 0);
		}
	}

	public static void InitShieldOwned ()
	{
		if (!Shield_Owned_Has_Read) {
			Shield_Owned_Has_Read = true;
			int number = ReadShieldNumber ();
			if (number > 30) {
				Debug.LogError ("Shield is out of Max!");
			}
			for (int i = 0; i < number; i++) {
				ShieldOwned [i] = PlayerPrefs.GetInt (Shield_Owned + i.ToString (), 0) > 0;
			}
		}
	}

	/// <summary>
	/// Save and Read Helmet
	/// </summary>
	/// <param name="HelmetNumber">Helmet number.</param>
	public static void SaveHelmetNumber (int HelmetNumber)
	{
		Helmet_Number_Has_Read = true;
		Helmet_Number_Value = HelmetNumber;
		PlayerPrefs.SetInt (Helmet_Number, HelmetNumber);
	}

	public static int ReadHelmetNumber ()
	{
		if (!Helmet_Number_Has_Read) {
			InitHelmetNumber ();
		}
		return Helmet_Number_Value;
	}

	static void InitHelmetNumber ()
	{
		if (!Helmet_Number_Has_Read) {
			Helmet_Number_Value = PlayerPrefs.GetInt (Helmet_Number, 0);
			Helmet_Number_Has_Read = true;
		}
	}

	public static void ReadHelmetIDs ()
	{
		if (!Helmet_ID_Has_Read) {
			InitHelmetIDs ();
		}
	}

	public static void SaveHelmetIDs ()
	{
		Helmet_ID_Has_Read = true;
		int number = ReadHelmetNumber ();
		if (number > 30) {
			Debug.LogError ("Helmet is out of Max!");
		}
		for (int i = 0; i < number; i++) {
			PlayerPrefs.SetInt (Helmet_ID_Array + i.ToString (), HelmetIDs [i]);
		}
	}

	public static void InitHelmetIDs ()
	{
		if (!Helmet_ID_Has_Read) {
			int number = ReadHelmetNumber ();
			if (number > 30) {
				Debug.LogError ("Helmet is out of Max!");
			}
			for (int i = 0; i < number; i++) {
				HelmetIDs [i] = PlayerPrefs.GetInt (Helmet_ID_Array + i.ToString (), 0);
			}
			Helmet_ID_Has_Read = true;
		}
	}

	public static void ReadHelmetOwned ()
	{
		if (!Helmet_Owned_Has_Read) {
			InitHelmetOwned ();
		}
	}

	public static void SaveHelmetOwned ()
	{
		Helmet_Owned_Has_Read = true;
		int number = ReadHelmetNumber ();
		if (number > 30) {
			Debug.LogError ("Helmet is out of Max!");
		}
		for (int i = 0; i < number; i++) {
			PlayerPrefs.SetInt (Helmet_Owned + i.ToString (), HelmetOwned [i] ? 1 : 0);
		}
	}

	public static void InitHelmetOwned ()
	{
		if (!Helmet_Owned_Has_Read) {
			Helmet_Owned_Has_Read = true;
			int number = ReadHelmetNumber ();
			if (number > 30) {
				Debug.LogError ("Helmet is out of Max!");
			}
			for (int i = 0; i < number; i++) {
				HelmetOwned [i] = PlayerPrefs.GetInt (Helmet_Owned + i.ToString (), 0) > 0;
			}
		}
	}

	/// <summary>
	/// Save and Read Armor
	/// </summary>
	/// <param name="ArmorNumber">Armor number.</param>
	public static void SaveArmorNumber (int ArmorNumber)
	{
		Armor_Number_Has_Read = true;
		Armor_Number_Value = ArmorNumber;
		PlayerPrefs.SetInt (Armor_Number, ArmorNumber);
	}

	public static int ReadArmorNumber ()
	{
		if (!Armor_Number_Has_Read) {
			InitArmorNumber ();
		}
		return Armor_Number_Value;
	}

	static void InitArmorNumber ()
	{
		if (!Armor_Number_Has_Read) {
			Armor_Number_Value = PlayerPrefs.GetInt (Armor_Number, 0);
			Armor_Number_Has_Read = true;
		}
	}

	public static void ReadArmorIDs ()
	{
		if (!Armor_ID_Has_Read) {
			InitArmorIDs ();
		}
	}

	public static void SaveArmorIDs ()
	{
		Armor_ID_Has_Read = true;
		int number = ReadArmorNumber ();
		if (number > 30) {
			Debug.LogError ("Armor is out of Max!");
		}
		for (int i = 0; i < number; i++) {
			PlayerPrefs.SetInt (Armor_ID_Array + i.ToString (), ArmorIDs [i]);
		}
	}

	public static void InitArmorIDs ()
	{
		if (!Armor_ID_Has_Read) {
			int number = ReadArmorNumber ();
			if (number > 30) {
				Debug.LogError ("Armor is out of Max!");
			}
			for (int i = 0; i < number; i++) {
				ArmorIDs [i] = PlayerPrefs.GetInt (Armor_ID_Array + i.ToString (), 0);
			}
			Armor_ID_Has_Read = true;
		}
	}

	public static void ReadArmorOwned ()
	{
		if (!Armor_Owned_Has_Read) {
			InitArmorOwned ();
		}
	}

	public static void SaveArmorOwned ()
	{
		Armor_Owned_Has_Read = true;
		int number = ReadArmorNumber ();
		if (number > 30) {
			Debug.LogError ("Armor is out of Max!");
		}
		for (int i = 0; i < number; i++) {
			PlayerPrefs.SetInt (Armor_Owned + i.ToString (), ArmorOwned [i] ? 1 : 0);
		}
	}

	public static void InitArmorOwned ()
	{
		if (!Armor_Owned_Has_Read) {
			Armor_Owned_Has_Read = true;
			int number = ReadArmorNumber ();
			if (number > 30) {
				Debug.LogError ("Armor is out of Max!");
			}
			for (int i = 0; i < number; i++) {
				ArmorOwned [i] = PlayerPrefs.GetInt (Armor_Owned + i.ToString (), 0) > 0;
			}
		}
	}

	/// <summary>
	/// Save and Read Gem
	/// </summary>
	/// <param name="GemNumber">Gem number.</param>
	public static void SaveGemNumber (int GemNumber)
	{
		Gem_Number_Has_Read = true;
		Gem_Number_Value = GemNumber;
		PlayerPrefs.SetInt (Gem_Number, GemNumber);
	}

	public static int ReadGemNumber ()
	{
		if (!Gem_Number_Has_Read) {
			InitGemNumber ();
		}
		return Gem_Number_Value;
	}

	static void InitGemNumber ()
	{
		if (!Gem_Number_Has_Read) {
			Gem_Number_Value = PlayerPrefs.GetInt (Gem_Number, 0);
			Gem_Number_Has_Read = true;
		}
	}

	public static void ReadGemIDs ()
	{
		if (!Gem_ID_Has_Read) {
			InitGemIDs ();
		}
	}

	/// <summary>
	/// Driven by ReadGemNumber, like the equipment arrays. The 25-slot GemBags and the GemInfo
	/// dictionary are stored under their own keys, separate from these IDs.
	/// </summary>
	public static void SaveGemIDs ()
	{
		Gem_ID_Has_Read = true;
		int number = ReadGemNumber ();
		if (number > 30) {
			Debug.LogError ("Gem is out of Max!");
		}
		for (int i = 0; i < number; i++) {
			PlayerPrefs.SetInt (Gem_ID_Array + i.ToString (), GemIDs [i]);
		}
	}

	public static void InitGemIDs ()
	{
		if (!Gem_ID_Has_Read) {
			int number = ReadGemNumber ();
			if (number > 30) {
				Debug.LogError ("Gem is out of Max!");
			}
			for (int i = 0; i < number; i++) {
				GemIDs [i] = PlayerPrefs.GetInt (Gem_ID_Array + i.ToString (), 0);
			}
			Gem_ID_Has_Read = true;
		}
	}

	public static void SaveGemInfo (GemInfo weaponInfo)
	{
		if (GemInfoDic.ContainsKey (weaponInfo.ID)) {
			GemInfoDic [weaponInfo.ID] = weaponInfo;
		} else {
			GemInfoDic.Add (weaponInfo.ID, weaponInfo);
		}
		PlayerPrefs.SetString (GemInfo_Name + weaponInfo.ID.ToString (), JsonMapper.ToJson (GemInfoDic [weaponInfo.ID]));
	}

	/// <summary>
	/// Unlike the other info readers, this checks the key and returns null for an unknown ID
	/// instead of throwing, so callers must handle null.
	/// </summary>
	public static GemInfo ReadGemInfo (int ID)
	{
		if (!Gem_Info_Has_Read) {
			InitGemInfo ();
		}
		if (GemInfoDic.ContainsKey (ID)) {
			return GemInfoDic [ID];
		}

		return null;
	}

	/// <summary>
	/// Gem counterpart of LoadWeaponInfoOver: it saves GemInfoIDs and marks the dictionary loaded.
	/// </summary>
	public static void LoadGemOver ()
	{
		SaveGemInfoIDs ();
		Gem_Info_Has_Read = true;
	}

	static void SaveGemInfoIDs ()
	{
		PlayerPrefs.SetString (GemInfoIDsName, JsonMapper.ToJson (GemInfoIDs));
	}

	static void ReadGemInfoIDs ()
	{
		GemInfoIDs = JsonMapper.ToObject<List<int>> (PlayerPrefs.GetString (GemInfoIDsName, string.Empty));
		if (GemInfoIDs == null) {
			GemInfoIDs = new List<int> ();
		}
	}

	static void InitGemInfo ()
	{
		if (!Gem_Info_Has_Read) {
			ReadGemInfoIDs ();
			for (int i = 0; i < GemInfoIDs.Count; i++) {
				GemInfoDic.Add (GemInfoIDs [i], JsonMapper.ToObject<GemInfo> (PlayerPrefs.GetString (GemInfo_Name + GemInfoIDs [i].ToString (), string.Empty)));
			}
			Gem_Info_Has_Read = true;
		}
	}

	public static void ReadGemBags ()
	{
		if (!GemBags_Has_Read) {
			InitGemBags ();
		}
	}

	/// <summary>
	/// Writes all 25 slots from the public array; no count is involved.
	/// </summary>
	public static void SaveGemBags ()
	{
		GemBags_Has_Read = true;

		for (int i = 0; i < 25; i++) {
			PlayerPrefs.SetInt (GemBags_Array + i.ToString (), GemBags [i]);
		}
	}

	/// <summary>
	/// Falls back per slot to GemBags_Default rather than to GemBags' current contents, so a fresh
	/// install gets the default layout even though GemBags starts as zeros.
	/// </summary>
	public static void InitGemBags ()
	{
		if (!GemBags_Has_Read) {
			GemBags_Has_Read = true;
			for (int i = 0; i < 25; i++) {
				GemBags [i] = PlayerPrefs.GetInt (GemBags_Array + i.ToString (), GemBags_Default [i]);
			}
		}
	}

	/// <summary>
	/// Save Read Clear GemFusion
	/// </summary>
	public static void SaveRareGemID (string info)
	{
		// Stored verbatim; ReadRareGemID returns an empty string when nothing is stored. No
		// parsing happens here, so the format is whatever the caller writes.
		PlayerPrefs.SetString (Rare_Gem_ID_Name, info);
	}

	public static string ReadRareGemID ()
	{
		return PlayerPrefs.GetString (Rare_Gem_ID_Name, string.Empty);
	}

	/// <summary>
	/// One string per ID, under Rare_Gem_Info plus the ID. RemoveRareGemInfo deletes that key,
	/// after which ReadRareGemInfo returns an empty string for it.
	/// </summary>
	public static void SaveRareGemInfo (int ID, string info)
	{
		PlayerPrefs.SetString (Rare_Gem_Info + ID.ToString (), info);
	}

	public static string ReadRareGemInfo (int ID)
	{
		return PlayerPrefs.GetString (Rare_Gem_Info + ID.ToString (), string.Empty);
	}

	public static void RemoveRareGemInfo (int ID)
	{
		PlayerPrefs.DeleteKey (Rare_Gem_Info + ID.ToString ());
	}

	/// <summary>
	/// Reloads all three slots on every call, with no flag. Each slot falls back to its in-memory
	/// value (false and -1 on a fresh install), and any stored value replaces in-memory edits that
	/// were not yet saved.
	/// </summary>
	public static void ReadGemFusionHasGems ()
	{
		for (int i = 0; i < 3; i++) {
			GemFusion1HasGem [i] = PlayerPrefs.GetInt (Gem_Fusion1_Has_Gem_Name + i.ToString (), GemFusion1HasGem [i] ? 1 : 0) > 0;
			GemFusion1IDs [i] = PlayerPrefs.GetInt (Gem_Fusion1_IDs_Name + i.ToString (), GemFusion1IDs [i]);
		}
	}

	public static void SaveGemFusionHasGems ()
	{
		for (int i = 0; i < 3; i++) {
			PlayerPrefs.SetInt (Gem_Fusion1_Has_Gem_Name + i.ToString (), GemFusion1HasGem [i] ? 1 : 0);
			PlayerPrefs.SetInt (Gem_Fusion1_IDs_Name + i.ToString (), GemFusion1IDs [i]);
		}
	}

	/// <summary>
	/// Resets memory first and then saves, so storage holds the empty slots too. The loop length
	/// follows GemFusion1HasGem, which has the same three slots as GemFusion1IDs.
	/// </summary>
	public static void ClearGemFusionHasGems ()
	{
		for (int i = 0; i < GemFusion1HasGem.Length; i++) {
			GemFusion1HasGem [i] = false;
			GemFusion1IDs [i] = -1;
		}
		SaveGemFusionHasGems ();
	}

	public static void ReadGemFusingIsUnlock ()
	{
		if (!GemFusingIsUnlock_Has_Read) {
			InitGemFusingIsUnlock ();
		}
	}

	public static void SaveGemFusingIsUnlock ()
	{
		GemFusingIsUnlock_Has_Read = true;

		for (int i = 0; i < 3; i++) {
			PlayerPrefs.SetInt (GemFusingIsUnlock_Name + i.ToString (), GemFusingIsUnlock [i] ? 1 : 0);
		}
	}

	/// <summary>
	/// Sets the flag first, then loads three slots, each falling back to its current value.
	/// </summary>
	public static void InitGemFusingIsUnlock ()
	{
		if (!GemFusingIsUnlock_Has_Read) {
			GemFusingIsUnlock_Has_Read = true;
			for (int i = 0; i < 3; i++) {
				GemFusingIsUnlock [i] = PlayerPrefs.GetInt (GemFusingIsUnlock_Name + i.ToString (), GemFusingIsUnlock [i] ? 1 : 0) > 0;
			}
		}
	}

	public static void ReadGemIsFusing ()
	{
		if (!GemIsFusing_Has_Read) {
			InitGemIsFusing ();
		}
	}

	public static void SaveGemIsFusing ()
	{
		GemIsFusing_Has_Read = true;

		for (int i = 0; i < 3; i++) {
			PlayerPrefs.SetInt (GemIsFusing_Name + i.ToString (), GemIsFusing [i] ? 1 : 0);
		}
	}

	/// <summary>
	/// Loads the same way as InitGemFusingIsUnlock; on a fresh install no slot reads as fusing.
	/// </summary>
	public static void InitGemIsFusing ()
	{
		if (!GemIsFusing_Has_Read) {
			GemIsFusing_Has_Read = true;
			for (int i = 0; i < 3; i++) {
				GemIsFusing [i] = PlayerPrefs.GetInt (GemIsFusing_Name + i.ToString (), GemIsFusing [i] ? 1 : 0) > 0;
			}
		}
	}

	/// <summary>
	/// Save Read Clear GemFusing
	/// </summary>
	public static void SaveGemFusingID ()
	{
		// Writes each slot's ID, and its GemLevel as the enum's int value. ReadGemFusingID casts
		// the number back, so stored levels depend on the numeric values of GemLevel's members.
		for (int i = 0; i < 3; i++) {
			PlayerPrefs.SetInt (Gem_Fusing_ID_Name + i.ToString (), Gem_Fusing_ID [i]);
			PlayerPrefs.SetInt (Gem_Fusing_Level_Name + i.ToString (), (int)Gem_Fusing_Level [i]);
		}
	}

	/// <summary>
	/// Reloads all three slots on every call, with no flag. Missing keys give ID 0 and a level of 0
	/// cast to GemLevel.
	/// </summary>
	public static void ReadGemFusingID ()
	{
		for (int i = 0; i < 3; i++) {
			Gem_Fusing_ID [i] = PlayerPrefs.GetInt (Gem_Fusing_ID_Name + i.ToString (), 0);
			Gem_Fusing_Level [i] = (GemLevel)PlayerPrefs.GetInt (Gem_Fusing_Level_Name + i.ToString (), 0);
		}
	}

	/// <summary>
	/// Each start time is written as decimal text, and ReadGemFusingStartTime parses it back with
	/// long.Parse. Text that is not a valid long makes long.Parse throw FormatException.
	/// </summary>
	public static void SaveGemFusingStartTime ()
	{
		for (int i = 0; i < 3; i++) {
			PlayerPrefs.SetString (Gem_Fusing_Start_Time_Name + i.ToString (), Gem_Fusing_Start_Time [i].ToString ());
		}
	}

	/// <summary>
	/// Reloads on every call, with no flag. An absent slot parses the fallback "0" and reads 0.
	/// </summary>
	public static void ReadGemFusingStartTime ()
	{
		for (int i = 0; i < 3; i++) {
			Gem_Fusing_Start_Time [i] = long.Parse (PlayerPrefs.GetString (Gem_Fusing_Start_Time_Name + i.ToString (), "0"));
		}
	}

	/// <summary>
	/// Replaces the cached object with the one given and writes it as a single JSON string. Setting
	/// the flag lets ReadPlayerInfo return it without deserialising.
	/// </summary>
	public static void SavePlayerInfo (MyPlayerProperties weaponInfo)
	{
		PlayerInfo_Has_Read = true;
		PlayerInfoDic = weaponInfo;
		PlayerPrefs.SetString (PlayerInfo_Name, JsonMapper.ToJson (PlayerInfoDic));
	}

	public static MyPlayerProperties ReadPlayerInfo ()
	{
		if (!PlayerInfo_Has_Read) {
			InitPlayerInfo ();
		}
		return PlayerInfoDic;
	}

	/// <summary>
	/// Only sets the flag and writes nothing. After it, ReadPlayerInfo returns whatever
	/// PlayerInfoDic holds, whether that came from SavePlayerInfo or from the initial new
	/// MyPlayerProperties().
	/// </summary>
	public static void LoadPlayerInfoOver ()
	{
		PlayerInfo_Has_Read = true;
	}

	/// <summary>
	/// Deserialises the one stored string; when the key is absent, the deserialiser receives an
	/// empty string.
	/// </summary>
	static void InitPlayerInfo ()
	{
		if (!PlayerInfo_Has_Read) {
			PlayerInfoDic = JsonMapper.ToObject<MyPlayerProperties> (PlayerPrefs.GetString (PlayerInfo_Name, string.Empty));
			PlayerInfo_Has_Read = true;
		}
	}

	/// <summary>
	/// Raw string per AI ID, under AI_Info plus the ID, with no cache; ReadAIInfo returns an empty
	/// string for an ID that was never saved.
	/// </summary>
	public static void SaveAIInfo (int ID, string info)
	{
		PlayerPrefs.SetString (AI_Info + ID.ToString (), info);
	}

	public static string ReadAIInfo (int ID)
	{
		return PlayerPrefs.GetString (AI_Info + ID.ToString (), string.Empty);
	}

	public static void SaveLevelSumNumber (int LevelSumNumber)
	{
		LevelSumNumber_Has_Read = true;
		LevelSumNumberValue = LevelSumNumber;
		PlayerPrefs.SetInt (LevelSumNumberName, LevelSumNumber);
	}

	public static int ReadLevelSumNumber ()
	{
		if (!LevelSumNumber_Has_Read) {
			InitLevelSumNumber ();
		}
		return LevelSumNumberValue;
	}

	/// <summary>
	/// Falls back to the field's current value, which is 30 at start.
	/// </summary>
	static void InitLevelSumNumber ()
	{
		if (!LevelSumNumber_Has_Read) {
			LevelSumNumberValue = PlayerPrefs.GetInt (LevelSumNumberName, LevelSumNumberValue);
			LevelSumNumber_Has_Read = true;
		}
	}

	/// <summary>
	/// Keyed by the entry's level rather than an ID field, so LevelUpInfoIDs must list levels and
	/// ReadLevelUpInfo takes a level.
	/// </summary>
	public static void SaveLevelUpInfo (LevelUpInfo weaponInfo)
	{
		if (LevelUpInfoDic.ContainsKey (weaponInfo.level)) {
			LevelUpInfoDic [weaponInfo.level] = weaponInfo;
		} else {
			LevelUpInfoDic.Add (weaponInfo.level, weaponInfo);
		}
		PlayerPrefs.SetString (LevelUpInfo_Name + weaponInfo.level.ToString (), JsonMapper.ToJson (LevelUpInfoDic [weaponInfo.level]));
	}

	public static LevelUpInfo ReadLevelUpInfo (int ID)
	{
		if (!LevelUpInfo_Has_Read) {
			InitLevelUpInfo ();
		}
		return LevelUpInfoDic [ID];
	}

	/// <summary>
	/// Saves LevelUpInfoIDs and marks the dictionary loaded, as LoadWeaponInfoOver does for
	/// weapons.
	/// </summary>
	public static void LoadLevelUpInfoOver ()
	{
		SaveLevelUpInfoIDs ();
		LevelUpInfo_Has_Read = true;
	}

	static void SaveLevelUpInfoIDs ()
	{
		PlayerPrefs.SetString (LevelUpInfoIDsName, JsonMapper.ToJson (LevelUpInfoIDs));
	}

	static void ReadLevelUpInfoIDs ()
	{
		LevelUpInfoIDs = JsonMapper.ToObject<List<int>> (PlayerPrefs.GetString (LevelUpInfoIDsName, string.Empty));
		if (LevelUpInfoIDs == null) {
			LevelUpInfoIDs = new List<int> ();
		}
	}

	static void InitLevelUpInfo ()
	{
		if (!LevelUpInfo_Has_Read) {
			ReadLevelUpInfoIDs ();
			for (int i = 0; i < LevelUpInfoIDs.Count; i++) {
				LevelUpInfoDic.Add (LevelUpInfoIDs [i], JsonMapper.ToObject<LevelUpInfo> (PlayerPrefs.GetString (LevelUpInfo_Name + LevelUpInfoIDs [i].ToString (), string.Empty)));
			}
			LevelUpInfo_Has_Read = true;
		}
	}

	public static void SavePlayerCurrentLevel (int PlayerCurrentLevel)
	{
		PlayerCurrentLevel_Has_Read = true;
		PlayerCurrentLevelValue = PlayerCurrentLevel;
		PlayerPrefs.SetInt (PlayerCurrentLevelName, PlayerCurrentLevel);
	}

	public static int ReadPlayerCurrentLevel ()
	{
		if (!PlayerCurrentLevel_Has_Read) {
			InitPlayerCurrentLevel ();
		}
		return PlayerCurrentLevelValue;
	}

	static void InitPlayerCurrentLevel ()
	{
		if (!PlayerCurrentLevel_Has_Read) {
			PlayerCurrentLevelValue = PlayerPrefs.GetInt (PlayerCurrentLevelName, PlayerCurrentLevelValue);
			PlayerCurrentLevel_Has_Read = true;
		}
	}

	public static void SaveTalentSumNumber (int TalentSumNumber)
	{
		TalentSum_Number_Has_Read = true;
		TalentSum_Number_Value = TalentSumNumber;
		PlayerPrefs.SetInt (TalentSum_Number, TalentSumNumber);
	}

	public static int ReadTalentSumNumber ()
	{
		if (!TalentSum_Number_Has_Read) {
			InitTalentSumNumber ();
		}
		return TalentSum_Number_Value;
	}

	/// <summary>
	/// Falls back to 10 when nothing is stored, while the talent points count falls back to its
	/// field's 0.
	/// </summary>
	static void InitTalentSumNumber ()
	{
		if (!TalentSum_Number_Has_Read) {
			TalentSum_Number_Value = PlayerPrefs.GetInt (TalentSum_Number, 10);
			TalentSum_Number_Has_Read = true;
		}
	}

	public static void SaveTalentPoints (int TalentPointsNumber)
	{
		TalentPoints_Number_Has_Read = true;
		TalentPoints_Number_Value = TalentPointsNumber;
		PlayerPrefs.SetInt (TalentPoints_Number, TalentPointsNumber);
	}

	public static int ReadTalentPoints ()
	{
		if (!TalentPoints_Number_Has_Read) {
			InitTalentPoints ();
		}
		return TalentPoints_Number_Value;
	}

	static void InitTalentPoints ()
	{
		if (!TalentPoints_Number_Has_Read) {
			TalentPoints_Number_Value = PlayerPrefs.GetInt (TalentPoints_Number, TalentPoints_Number_Value);
			TalentPoints_Number_Has_Read = true;
		}
	}

	public static void ReadTalentIDs ()
	{
		if (!TalentIDs_Has_Read) {
			InitTalentIDs ();
		}
	}

	/// <summary>
	/// Writes all 30 slots every time, whatever the talent count, so slots that were never filled
	/// are stored as their in-memory zeros.
	/// </summary>
	public static void SaveTalentIDs ()
	{
		TalentIDs_Has_Read = true;
		for (int i = 0; i < 30; i++) {
			PlayerPrefs.SetInt (TalentIDs_Array + i.ToString (), TalentIDs [i]);
		}
	}

	/// <summary>
	/// Sets the flag first, then loads all 30 slots with each current value as the fallback.
	/// </summary>
	public static void InitTalentIDs ()
	{
		if (!TalentIDs_Has_Read) {
			TalentIDs_Has_Read = true;
			for (int i = 0; i < 30; i++) {
				TalentIDs [i] = PlayerPrefs.GetInt (TalentIDs_Array + i.ToString (), TalentIDs [i]);
			}
		}
	}

	public static void ReadTalentOwned ()
	{
		if (!TalentOwned_Has_Read) {
			InitTalentOwned ();
		}
	}

	public static void SaveTalentOwned ()
	{
		TalentOwned_Has_Read = true;
		for (int i = 0; i < 30; i++) {
			PlayerPrefs.SetInt (TalentOwned_Array + i.ToString (), TalentOwned [i] ? 1 : 0);
		}
	}

	public static void InitTalentOwned ()
	{
		if (!TalentOwned_Has_Read) {
			TalentOwned_Has_Read = true;
			for (int i = 0; i < 30; i++) {
				TalentOwned [i] = PlayerPrefs.GetInt (TalentOwned_Array + i.ToString (), TalentOwned [i] ? 1 : 0) > 0;
			}
		}
	}

	public static void ReadTalentCurrentSkillsNum ()
	{
		if (!TalentCurrentSkillsNum_Has_Read) {
			InitTalentCurrentSkillsNum ();
		}
	}

	/// <summary>
	/// Marks the array loaded and writes every slot through the single-slot overload.
	/// </summary>
	public static void SaveTalentCurrentSkillsNum ()
	{
		TalentCurrentSkillsNum_Has_Read = true;
		for (int i = 0; i < 30; i++) {
			SaveTalentCurrentSkillsNum (i);
		}
	}

	/// <summary>
	/// Writes one slot; index 4 goes under TalentCurrentSkillsNum_Array4. An index outside 0 to 29
	/// throws IndexOutOfRangeException at the array access, before anything is written, although
	/// the flag has already been set.
	/// </summary>
	public static void SaveTalentCurrentSkillsNum (int index)
	{
		TalentCurrentSkillsNum_Has_Read = true;
		PlayerPrefs.SetInt (TalentCurrentSkillsNum_Array + index.ToString (), TalentCurrentSkillsNum [index]);
	}

	public static void InitTalentCurrentSkillsNum ()
	{
		if (!TalentCurrentSkillsNum_Has_Read) {
			TalentCurrentSkillsNum_Has_Read = true;
			for (int i = 0; i < 30; i++) {
				TalentCurrentSkillsNum [i] = PlayerPrefs.GetInt (TalentCurrentSkillsNum_Array + i.ToString (), TalentCurrentSkillsNum [i]);
			}
		}
	}

	public static void SaveTalentInfo (TalentInfo weaponInfo)
	{
		if (TalentInfoDic.ContainsKey (weaponInfo.ID)) {
			TalentInfoDic [weaponInfo.ID] = weaponInfo;
		} else {
			TalentInfoDic.Add (weaponInfo.ID, weaponInfo);
		}
		PlayerPrefs.SetString (TalentInfo_Name + weaponInfo.ID.ToString (), JsonMapper.ToJson (TalentInfoDic [weaponInfo.ID]));
	}

	public static TalentInfo ReadTalentInfo (int ID)
	{
		if (!TalentInfo_Has_Read) {
			InitTalentInfo ();
		}
		return TalentInfoDic [ID];
	}

	public static void LoadTalentInfoOver ()
	{
		SaveTalentInfoIDs ();
		TalentInfo_Has_Read = true;
	}

	static void SaveTalentInfoIDs ()
	{
		PlayerPrefs.SetString (TalentInfoIDsName, JsonMapper.ToJson (TalentInfoIDs));
	}

	static void ReadTalentInfoIDs ()
	{
		TalentInfoIDs = JsonMapper.ToObject<List<int>> (PlayerPrefs.GetString (TalentInfoIDsName, string.Empty));
		if (TalentInfoIDs == null) {
			TalentInfoIDs = new List<int> ();
		}
	}

	static void InitTalentInfo ()
	{
		if (!TalentInfo_Has_Read) {
			ReadTalentInfoIDs ();
			for (int i = 0; i < TalentInfoIDs.Count; i++) {
				TalentInfoDic.Add (TalentInfoIDs [i], JsonMapper.ToObject<TalentInfo> (PlayerPrefs.GetString (TalentInfo_Name + TalentInfoIDs [i].ToString (), string.Empty)));
			}
			TalentInfo_Has_Read = true;
		}
	}

	/// <summary>
	/// Single string value with no cache; an empty string when absent.
	/// </summary>
	public static void SaveTalentPropertiesInfo (string info)
	{
		PlayerPrefs.SetString (Talent_Properties_Info, info);
	}

	public static string ReadTalentPropertiesInfo ()
	{
		return PlayerPrefs.GetString (Talent_Properties_Info, string.Empty);
	}

	/// <summary>
	/// The key is PotionNumberName followed by the PotionType member's name from ToString. Renaming
	/// a member therefore changes its key, and its stored count reads as the fallback again.
	/// </summary>
	public static void SavePotionNumber (PotionType type, int number)
	{
		PlayerPrefs.SetInt (PotionNumberName + type.ToString (), number);
	}

	public static int ReadPotionNumber (PotionType type)
	{
		return PlayerPrefs.GetInt (PotionNumberName + type.ToString (), PotionNumberValue);
	}

	public static void SavePotionInfo (int ID, string info)
	{
		PlayerPrefs.SetString (Potion_Info + ID.ToString (), info);
	}

	public static string ReadPotionInfo (int ID)
	{
		return PlayerPrefs.GetString (Potion_Info + ID.ToString (), string.Empty);
	}

	public static void ReadPotionIDs ()
	{
		if (!PotionIDs_Has_Read) {
			InitPotionIDs ();
		}
	}

	public static void SavePotionIDs ()
	{
		PotionIDs_Has_Read = true;
		for (int i = 0; i < 5; i++) {
			PlayerPrefs.SetInt (PotionIDs_Array + i.ToString (), PotionIDs [i]);
		}
	}

	/// <summary>
	/// Sets the flag first, then loads five slots, each falling back to its current value (1 at
	/// start).
	/// </summary>
	public static void InitPotionIDs ()
	{
		if (!PotionIDs_Has_Read) {
			PotionIDs_Has_Read = true;
			for (int i = 0; i < 5; i++) {
				PotionIDs [i] = PlayerPrefs.GetInt (PotionIDs_Array + i.ToString (), PotionIDs [i]);
			}
		}
	}

	/// <summary>
	/// Count of daily tasks kept only in PlayerPrefs, without a cache; ReadDialyTaskNumber returns
	/// 0 when absent.
	/// </summary>
	public static void SaveDialyTaskNumber (int number)
	{
		PlayerPrefs.SetInt (DialyTask_Number, number);
	}

	public static int ReadDialyTaskNumber ()
	{
		return PlayerPrefs.GetInt (DialyTask_Number, 0);
	}

	public static void SaveDialyTaskInfo (DailyTaskInfo weaponInfo)
	{
		if (DialyTaskInfoDic.ContainsKey (weaponInfo.ID)) {
			DialyTaskInfoDic [weaponInfo.ID] = weaponInfo;
		} else {
			DialyTaskInfoDic.Add (weaponInfo.ID, weaponInfo);
		}
		PlayerPrefs.SetString (DialyTaskInfo_Name + weaponInfo.ID.ToString (), JsonMapper.ToJson (DialyTaskInfoDic [weaponInfo.ID]));
	}

	/// <summary>
	/// Throws KeyNotFoundException for an ID that is not loaded, like the other info readers except
	/// ReadGemInfo.
	/// </summary>
	public static DailyTaskInfo ReadDialyTaskInfo (int ID)
	{
		if (!DialyTaskInfo_Has_Read) {
			InitDialyTaskInfo ();
		}
		return DialyTaskInfoDic [ID];
	}

	public static void LoadDialyTaskInfoOver ()
	{
		SaveDialyTaskInfoIDs ();
		DialyTaskInfo_Has_Read = true;
	}

	static void SaveDialyTaskInfoIDs ()
	{
		PlayerPrefs.SetString (DialyTaskInfoIDsName, JsonMapper.ToJson (DialyTaskInfoIDs));
	}

	static void ReadDialyTaskInfoIDs ()
	{
		DialyTaskInfoIDs = JsonMapper.ToObject<List<int>> (PlayerPrefs.GetString (DialyTaskInfoIDsName, string.Empty));
		if (DialyTaskInfoIDs == null) {
			DialyTaskInfoIDs = new List<int> ();
		}
	}

	static void InitDialyTaskInfo ()
	{
		if (!DialyTaskInfo_Has_Read) {
			ReadDialyTaskInfoIDs ();
			for (int i = 0; i < DialyTaskInfoIDs.Count; i++) {
				DialyTaskInfoDic.Add (DialyTaskInfoIDs [i], JsonMapper.ToObject<DailyTaskInfo> (PlayerPrefs.GetString (DialyTaskInfo_Name + DialyTaskInfoIDs [i].ToString (), string.Empty)));
			}
			DialyTaskInfo_Has_Read = true;
		}
	}

	public static void ReadDialyTaskIDs ()
	{
		if (!DialyTaskIDs_Has_Read) {
			InitDialyTaskIDs ();
		}
	}

	/// <summary>
	/// Writes all ten slots from the public array, so callers edit DialyTaskIDs first.
	/// </summary>
	public static void SaveDialyTaskIDs ()
	{
		DialyTaskIDs_Has_Read = true;

		for (int i = 0; i < 10; i++) {
			PlayerPrefs.SetInt (DialyTaskIDs_Array + i.ToString (), DialyTaskIDs [i]);
		}
	}

	/// <summary>
	/// Sets the flag first, then loads ten slots, each falling back to its current in-memory value.
	/// </summary>
	public static void InitDialyTaskIDs ()
	{
		if (!DialyTaskIDs_Has_Read) {
			DialyTaskIDs_Has_Read = true;
			for (int i = 0; i < 10; i++) {
				DialyTaskIDs [i] = PlayerPrefs.GetInt (DialyTaskIDs_Array + i.ToString (), DialyTaskIDs [i]);
			}
		}
	}

	/*Achievement Task*/
	public static void SaveAchievementNumber (int number)
	{
		PlayerPrefs.SetInt (Achievement_Number, number);
	}

	/// <summary>
	/// Read straight from PlayerPrefs on every call, with fallback 0. The achievement tallies below
	/// work the same way, apart from the four fight counters.
	/// </summary>
	public static int ReadAchievementNumber ()
	{
		return PlayerPrefs.GetInt (Achievement_Number, 0);
	}

	public static void SaveAchievementInfo (AchievementInfo weaponInfo)
	{
		if (AchievementInfoDic.ContainsKey (weaponInfo.ID)) {
			AchievementInfoDic [weaponInfo.ID] = weaponInfo;
		} else {
			AchievementInfoDic.Add (weaponInfo.ID, weaponInfo);
		}
		PlayerPrefs.SetString (AchievementInfo_Name + weaponInfo.ID.ToString (), JsonMapper.ToJson (AchievementInfoDic [weaponInfo.ID]));
	}

	public static AchievementInfo ReadAchievementInfo (int ID)
	{
		if (!AchievementInfo_Has_Read) {
			InitAchievementInfo ();
		}
		return AchievementInfoDic [ID];
	}

	public static void LoadAchievementInfoOver ()
	{
		SaveAchievementInfoIDs ();
		AchievementInfo_Has_Read = true;
	}

	static void SaveAchievementInfoIDs ()
	{
		PlayerPrefs.SetString (AchievementInfoIDsName, JsonMapper.ToJson (AchievementInfoIDs));
	}

	static void ReadAchievementInfoIDs ()
	{
		AchievementInfoIDs = JsonMapper.ToObject<List<int>> (PlayerPrefs.GetString (AchievementInfoIDsName, string.Empty));
		if (AchievementInfoIDs == null) {
			AchievementInfoIDs = new List<int> ();
		}
	}

	static void InitAchievementInfo ()
	{
		if (!AchievementInfo_Has_Read) {
			ReadAchievementInfoIDs ();
			for (int i = 0; i < AchievementInfoIDs.Count; i++) {
				AchievementInfoDic.Add (AchievementInfoIDs [i], JsonMapper.ToObject<AchievementInfo> (PlayerPrefs.GetString (AchievementInfo_Name + AchievementInfoIDs [i].ToString (), string.Empty)));
			}
			AchievementInfo_Has_Read = true;
		}
	}

	public static void ReadAchievementIDs ()
	{
		if (!AchievementIDs_Has_Read) {
			InitAchievementIDs ();
		}
	}

	public static void SaveAchievementIDs ()
	{
		AchievementIDs_Has_Read = true;
		for (int i = 0; i < 30; i++) {
			PlayerPrefs.SetInt (AchievementIDs_Array + i.ToString (), AchievementIDs [i]);
		}
	}

	/// <summary>
	/// Sets the flag first, then loads all 30 slots, each falling back to its current in-memory
	/// value.
	/// </summary>
	public static void InitAchievementIDs ()
	{
		if (!AchievementIDs_Has_Read) {
			AchievementIDs_Has_Read = true;
			for (int i = 0; i < 30; i++) {
				AchievementIDs [i] = PlayerPrefs.GetInt (AchievementIDs_Array + i.ToString (), AchievementIDs [i]);
			}
		}
	}

	public static void ReadAchievementRewarded ()
	{
		if (!AchievementRewarded_Has_Read) {
			InitAchievementRewarded ();
		}
	}

	public static void SaveAchievementRewarded ()
	{
		AchievementRewarded_Has_Read = true;
		for (int i = 0; i < 30; i++) {
			PlayerPrefs.SetInt (AchievementRewarded_Array + i.ToString (), AchievementRewarded [i]);
		}
	}

	public static void InitAchievementRewarded ()
	{
		if (!AchievementRewarded_Has_Read) {
			AchievementRewarded_Has_Read = true;
			for (int i = 0; i < 30; i++) {
				AchievementRewarded [i] = PlayerPrefs.GetInt (AchievementRewarded_Array + i.ToString (), AchievementRewarded [i]);
			}
		}
	}

	/*Achievement Task Detail*/
	public static int ReadAchievementRewardedBattleLevel ()
	{
		// Falls back to -1 when nothing is stored.
		return PlayerPrefs.GetInt (Achievement_Reward_BattleLevel, -1);
	}

	public static void SaveAchievementRewardedBattleLevel (int currentID)
	{
		PlayerPrefs.SetInt (Achievement_Reward_BattleLevel, currentID);
	}

	/*获得金数量*/

	public static void SaveAchievementGainCoins (int number)
	{
		PlayerPrefs.SetInt (Achievement_GainCoins, number);
	}

	public static int ReadAchievementGainCoins ()
	{
		return PlayerPrefs.GetInt (Achievement_GainCoins, 0);
	}

	/// <summary>
	/// Read-modify-write straight on PlayerPrefs, with no cache. SaveGoldNumber calls it with each
	/// increase in coins, so a gain of 50 on a stored 200 leaves 250.
	/// </summary>
	public static void AddAchievementGainCoins (int AddCoins)
	{
		SaveAchievementGainCoins (ReadAchievementGainCoins () + AddCoins);
	}

	/*杀死敌人数量*/

	public static void SaveAchievementKillEnemy (int number)
	{
		PlayerPrefs.SetInt (Achievement_KillEnemy, number);
	}

	public static int ReadAchievementKillEnemy ()
	{
		return PlayerPrefs.GetInt (Achievement_KillEnemy, 0);
	}

	/// <summary>
	/// Each kill is written to storage at once, unlike the shield, sword, avoid and must-kill
	/// counters, which stay in memory until SaveFightingSuccessAchievement.
	/// </summary>
	public static void AddAchievementKillEnemy ()
	{
		SaveAchievementKillEnemy (ReadAchievementKillEnemy () + 1);
	}

	/*融合稀有宝石*/

	public static void SaveAchievementFusionRareGem (int ID)
	{
		// Stored as 1 under Achievement_FusionRareGem plus the ID; ReadAchievementFusionRareGem
		// reports true for any stored value above 0 and false when the key is absent.
		PlayerPrefs.SetInt (Achievement_FusionRareGem + ID.ToString (), 1);
	}

	public static bool ReadAchievementFusionRareGem (int ID)
	{
		return PlayerPrefs.GetInt (Achievement_FusionRareGem + ID.ToString (), 0) > 0;
	}

	/*获得宝石数量*/

	public static void SaveAchievementGainGems (int number)
	{
		PlayerPrefs.SetInt (Achievement_GainGems, number);
	}

	public static int ReadAchievementGainGems ()
	{
		return PlayerPrefs.GetInt (Achievement_GainGems, 0);
	}

	public static void AddAchievementGainGems ()
	{
		SaveAchievementGainGems (ReadAchievementGainGems () + 1);
	}

	/*装备了宝石*/

	public static void SaveAchievementGemEquip (int number)
	{
		PlayerPrefs.SetInt (Achievement_GemEquip, number);
	}

	public static int ReadAchievementGemEquip ()
	{
		return PlayerPrefs.GetInt (Achievement_GemEquip, 0);
	}

	public static void AddAchievementGemEquip ()
	{
		SaveAchievementGemEquip (ReadAchievementGemEquip () + 1);
	}

	/*融合宝石数量*/

	public static void SaveAchievementGemFusion (int number)
	{
		PlayerPrefs.SetInt (Achievement_GemFusion, number);
	}

	public static int ReadAchievementGemFusion ()
	{
		return PlayerPrefs.GetInt (Achievement_GemFusion, 0);
	}

	public static void AddAchievementGemFusion ()
	{
		SaveAchievementGemFusion (ReadAchievementGemFusion () + 1);
	}

	/*通过盾牌格挡完全克制的攻击到达一定次数*/

	public static void SaveAchievementShieldDefendSuccess (int number)
	{
		PlayerPrefs.SetInt (Achievement_ShieldDefendSuccess, number);
	}

	public static int ReadAchievementShieldDefendSuccess ()
	{
		return PlayerPrefs.GetInt (Achievement_ShieldDefendSuccess, 0);
	}

	/// <summary>
	/// Only increments the in-memory total; SaveFightingSuccessAchievement persists it.
	/// </summary>
	public static void AddAchievementShieldDefendSuccess ()
	{
		Achievement_ShieldDefendSuccessValue ++;
	}

	/*通过剑完全克制的攻击到达一定次数*/

	public static void SaveAchievementSwordDefendSuccess (int number)
	{
		PlayerPrefs.SetInt (Achievement_SwordDefendSuccess, number);
	}

	public static int ReadAchievementSwordDefendSuccess ()
	{
		return PlayerPrefs.GetInt (Achievement_SwordDefendSuccess, 0);
	}

	public static void AddAchievementSwordDefendSuccess ()
	{
		Achievement_SwordDefendSuccessValue ++;
	}

	/*通过闪避完全克制的攻击到达一定次数*/

	public static void SaveAchievementAvoidSuccess (int number)
	{
		PlayerPrefs.SetInt (Achievement_AvoidSuccess, number);
	}

	public static int ReadAchievementAvoidSuccess ()
	{
		return PlayerPrefs.GetInt (Achievement_AvoidSuccess, 0);
	}

	public static void AddAchievementAvoidSuccess ()
	{
		Achievement_AvoidSuccessValue ++;
	}

	/// <summary>
	/// Loads the four stored fight totals into memory so that the Add methods continue from them;
	/// call it before a fight's Add calls.
	/// </summary>
	public static void ReadFightingSuccessAchievement ()
	{
		Achievement_ShieldDefendSuccessValue = ReadAchievementShieldDefendSuccess ();
		Achievement_SwordDefendSuccessValue = ReadAchievementSwordDefendSuccess ();
		Achievement_AvoidSuccessValue = ReadAchievementAvoidSuccess ();
		AchievementMustKillValue = ReadAchievementMustKill ();
	}

	/// <summary>
	/// Writes the four in-memory totals back. With 5 stored, a read, two AddAchievementAvoidSuccess
	/// calls and this save, the stored avoid total becomes 7; skipping the read would store 2.
	/// </summary>
	public static void SaveFightingSuccessAchievement ()
	{
		SaveAchievementShieldDefendSuccess (Achievement_ShieldDefendSuccessValue);
		SaveAchievementSwordDefendSuccess (Achievement_SwordDefendSuccessValue);
		SaveAchievementAvoidSuccess (Achievement_AvoidSuccessValue);
		SaveAchievementMustKill (AchievementMustKillValue);
	}

	/*Drunk potions*/

	public static void SaveAchievementDrunkPotion (int number)
	{
		PlayerPrefs.SetInt (Achievement_DrunkPotion, number);
	}

	public static int ReadAchievementDrunkPotion ()
	{
		return PlayerPrefs.GetInt (Achievement_DrunkPotion, 0);
	}

	/// <summary>
	/// Persisted at once, like the other Add methods that call their Save directly.
	/// </summary>
	public static void AddAchievementDrunkPotion ()
	{
		SaveAchievementDrunkPotion (ReadAchievementDrunkPotion () + 1);
	}

	/*拥有特殊武器的数量*/

	public static void SaveAchievementOwnedWeapon (int number)
	{
		PlayerPrefs.SetInt (Achievement_OwnedWeapon, number);
	}

	public static int ReadAchievementOwnedWeapon ()
	{
		return PlayerPrefs.GetInt (Achievement_OwnedWeapon, 0);
	}

	public static void AddAchievementOwnedWeapon ()
	{
		SaveAchievementOwnedWeapon (ReadAchievementOwnedWeapon () + 1);
	}

	/*获得三星*/

	public static void SaveAchievementGainThreeStar (int number)
	{
		PlayerPrefs.SetInt (Achievement_GainThreeStar, number);
	}

	public static int ReadAchievementGainThreeStar ()
	{
		return PlayerPrefs.GetInt (Achievement_GainThreeStar, 0);
	}

	public static void AddAchievementGainThreeStar ()
	{
		SaveAchievementGainThreeStar (ReadAchievementGainThreeStar () + 1);
	}

	/*完成任务（杀死boss）*/

	public static void SaveAchievementMustKill (int number)
	{
		PlayerPrefs.SetInt (Achievement_MustKill, number);
	}

	public static int ReadAchievementMustKill ()
	{
		return PlayerPrefs.GetInt (Achievement_MustKill, 0);
	}

	/// <summary>
	/// Increments memory only, like the shield, sword and avoid totals.
	/// </summary>
	public static void AddAchievementMustKill ()
	{
		AchievementMustKillValue ++;
	}

	/*领取关卡奖励（领取会住宝箱奖励）*/

	public static void SaveAchievementRewardLevel (int number)
	{
		PlayerPrefs.SetInt (Achievement_RewardLevel, number);
	}

	public static int ReadAchievementRewardLevel ()
	{
		return PlayerPrefs.GetInt (Achievement_RewardLevel, 0);
	}

	public static void AddAchievementRewardLevel ()
	{
		SaveAchievementRewardLevel (ReadAchievementRewardLevel () + 1);
	}

	/*完成一个难度全部关卡*/

	public static void SaveAchievementLastLevel (int difficulty, int ID)
	{
		PlayerPrefs.SetInt (Achievement_LastLevel + difficulty.ToString (), ID);
	}

	public static int ReadAchievementLastLevel (int difficulty)
	{
		return PlayerPrefs.GetInt (Achievement_LastLevel + difficulty.ToString (), 0);
	}

	/*为一个难度的所有关卡获得三星*/

	public static void SaveAchievementAllStarsEachDiff (int difficulty, int number)
	{
		// One value per difficulty, keyed the same way as Achievement_LastLevel; an absent key
		// reads 0.
		PlayerPrefs.SetInt (Achievement_AllStarsEachDiff + difficulty.ToString (), number);
	}

	public static int ReadAchievementAllStarsEachDiff (int difficulty)
	{
		return PlayerPrefs.GetInt (Achievement_AllStarsEachDiff + difficulty.ToString (), 0);
	}

	public static void SaveDialyTaskToday (int number)
	{
		PlayerPrefs.SetInt (DialyTask_Today, number);
	}

	/// <summary>
	/// Falls back to -1, so a fresh install never matches a stored 0 or any positive value.
	/// </summary>
	public static int ReadDialyTaskToday ()
	{
		return PlayerPrefs.GetInt (DialyTask_Today, -1);
	}

	public static void ReadDialyTaskTodayIDs ()
	{
		if (!DialyTaskTodayIDs_Has_Read) {
			InitDialyTaskTodayIDs ();
		}
	}

	public static void SaveDialyTaskTodayIDs ()
	{
		DialyTaskTodayIDs_Has_Read = true;

		for (int i = 0; i < 4; i++) {
			PlayerPrefs.SetInt (DialyTaskTodayIDs_Array + i.ToString (), DialyTaskTodayIDs [i]);
		}
	}

	/// <summary>
	/// Sets the flag first, then loads four slots, each falling back to its current in-memory value
	/// (0 at start).
	/// </summary>
	public static void InitDialyTaskTodayIDs ()
	{
		if (!DialyTaskTodayIDs_Has_Read) {
			DialyTaskTodayIDs_Has_Read = true;
			for (int i = 0; i < 4; i++) {
				DialyTaskTodayIDs [i] = PlayerPrefs.GetInt (DialyTaskTodayIDs_Array + i.ToString (), DialyTaskTodayIDs [i]);
			}
		}
	}

	public static void ReadDialyTaskTodayRewards ()
	{
		if (!DialyTaskTodayRewards_Has_Read) {
			InitDialyTaskTodayRewards ();
		}
	}

	public static void SaveDialyTaskTodayRewards ()
	{
		DialyTaskTodayRewards_Has_Read = true;

		for (int i = 0; i < 4; i++) {
			PlayerPrefs.SetInt (DialyTaskTodayRewards_Array + i.ToString (), DialyTaskTodayRewards [i] ? 1 : 0);
		}
	}

	public static void InitDialyTaskTodayRewards ()
	{
		if (!DialyTaskTodayRewards_Has_Read) {
			DialyTaskTodayRewards_Has_Read = true;
			for (int i = 0; i < 4; i++) {
				DialyTaskTodayRewards [i] = PlayerPrefs.GetInt (DialyTaskTodayRewards_Array + i.ToString (), DialyTaskTodayRewards [i] ? 1 : 0) > 0;
			}
		}
	}

	/// <summary>
	/// Clears memory and saves, so storage and memory agree afterwards; ClearDialyTaskDatas calls
	/// it.
	/// </summary>
	public static void ClearDialyTaskTodayRewards ()
	{
		for (int i = 0; i < DialyTaskTodayRewards.Length; i++) {
			DialyTaskTodayRewards [i] = false;
		}
		SaveDialyTaskTodayRewards ();
	}

	/// <summary>
	/// Stored as 1 or 0 without a cache; ClearDialyTaskDatas resets it to false.
	/// </summary>
	public static void SaveDialyTaskCollectReward (bool hasCollected)
	{
		PlayerPrefs.SetInt (DialyTask_CollectReward, hasCollected ? 1 : 0);
	}

	public static bool ReadDialyTaskCollectReward ()
	{
		return PlayerPrefs.GetInt (DialyTask_CollectReward, 0) > 0;
	}
	/*杀死敌人数量*/
	public static void SaveDialyTaskKillEnemy (int number)
	{
		PlayerPrefs.SetInt (DialyTask_KillEnemy, number);
	}

	public static int ReadDialyTaskKillEnemy ()
	{
		return PlayerPrefs.GetInt (DialyTask_KillEnemy, 0);
	}

	/// <summary>
	/// Persists each kill at once. ClearDialyTaskDatas deletes the key, after which this count
	/// restarts from 0.
	/// </summary>
	public static void AddDialyTaskKillEnemy ()
	{
		SaveDialyTaskKillEnemy (ReadDialyTaskKillEnemy () + 1);
	}

	/*装备了宝石*/

	public static void SaveDialyTaskGemEquip (int number)
	{
		PlayerPrefs.SetInt (DialyTask_GemEquip, number);
	}

	public static int ReadDialyTaskGemEquip ()
	{
		return PlayerPrefs.GetInt (DialyTask_GemEquip, 0);
	}

	public static void AddDialyTaskGemEquip ()
	{
		SaveDialyTaskGemEquip (ReadDialyTaskGemEquip () + 1);
	}

	/*融合宝石数量*/

	public static void SaveDialyTaskGemFusion (int number)
	{
		PlayerPrefs.SetInt (DialyTask_GemFusion, number);
	}

	public static int ReadDialyTaskGemFusion ()
	{
		return PlayerPrefs.GetInt (DialyTask_GemFusion, 0);
	}

	public static void AddDialyTaskGemFusion ()
	{
		SaveDialyTaskGemFusion (ReadDialyTaskGemFusion () + 1);
	}

	/*通过盾牌格挡完全克制的攻击到达一定次数*/

	public static void SaveDialyTaskShieldDefendSuccess (int number)
	{
		PlayerPrefs.SetInt (DialyTask_ShieldDefendSuccess, number);
	}

	public static int ReadDialyTaskShieldDefendSuccess ()
	{
		return PlayerPrefs.GetInt (DialyTask_ShieldDefendSuccess, 0);
	}

	/// <summary>
	/// Only increments the in-memory daily total; SaveFightingSuccessDialyTask persists it.
	/// </summary>
	public static void AddDialyTaskShieldDefendSuccess ()
	{
		DialyTask_ShieldDefendSuccessValue ++;
	}

	/*通过剑完全克制的攻击到达一定次数*/

	public static void SaveDialyTaskSwordDefendSuccess (int number)
	{
		PlayerPrefs.SetInt (DialyTask_SwordDefendSuccess, number);
	}

	public static int ReadDialyTaskSwordDefendSuccess ()
	{
		return PlayerPrefs.GetInt (DialyTask_SwordDefendSuccess, 0);
	}

	public static void AddDialyTaskSwordDefendSuccess ()
	{
		DialyTask_SwordDefendSuccessValue ++;
	}

	/*通过闪避完全克制的攻击到达一定次数*/

	public static void SaveDialyTaskAvoidSuccess (int number)
	{
		PlayerPrefs.SetInt (DialyTask_AvoidSuccess, number);
	}

	public static int ReadDialyTaskAvoidSuccess ()
	{
		return PlayerPrefs.GetInt (DialyTask_AvoidSuccess, 0);
	}

	public static void AddDialyTaskAvoidSuccess ()
	{
		DialyTask_AvoidSuccessValue ++;
	}

	/// <summary>
	/// Loads the four stored daily fight totals into memory. It also has to run after
	/// ClearDialyTaskDatas for the in-memory totals to drop back to 0.
	/// </summary>
	public static void ReadFightingSuccessDialyTask ()
	{
		DialyTask_ShieldDefendSuccessValue = ReadDialyTaskShieldDefendSuccess ();
		DialyTask_SwordDefendSuccessValue = ReadDialyTaskSwordDefendSuccess ();
		DialyTask_AvoidSuccessValue = ReadDialyTaskAvoidSuccess ();
		DialyTaskMustKillValue = ReadDialyTaskMustKill ();
	}

	/// <summary>
	/// Writes the four in-memory daily totals back to their keys.
	/// </summary>
	public static void SaveFightingSuccessDialyTask ()
	{
		SaveDialyTaskShieldDefendSuccess (DialyTask_ShieldDefendSuccessValue);
		SaveDialyTaskSwordDefendSuccess (DialyTask_SwordDefendSuccessValue);
		SaveDialyTaskAvoidSuccess (DialyTask_AvoidSuccessValue);
		SaveDialyTaskMustKill (DialyTaskMustKillValue);
	}

	/*Drunk potions*/

	public static void SaveDialyTaskDrunkPotion (int number)
	{
		PlayerPrefs.SetInt (DialyTask_DrunkPotion, number);
	}

	public static int ReadDialyTaskDrunkPotion ()
	{
		return PlayerPrefs.GetInt (DialyTask_DrunkPotion, 0);
	}

	public static void AddDialyTaskDrunkPotion ()
	{
		SaveDialyTaskDrunkPotion (ReadDialyTaskDrunkPotion () + 1);
	}

	/*完成任务（杀死boss）*/

	public static void SaveDialyTaskMustKill (int number)
	{
		PlayerPrefs.SetInt (DialyTask_MustKill, number);
	}

	public static int ReadDialyTaskMustKill ()
	{
		return PlayerPrefs.GetInt (DialyTask_MustKill, 0);
	}

	public static void AddDialyTaskMustKill ()
	{
		DialyTaskMustKillValue ++;
	}

	/*获得三星*/

	public static void SaveDialyTaskGainThreeStar (int number)
	{
		PlayerPrefs.SetInt (DialyTask_GainThreeStar, number);
	}

	public static int ReadDialyTaskGainThreeStar ()
	{
		return PlayerPrefs.GetInt (DialyTask_GainThreeStar, 0);
	}

	public static void AddDialyTaskGainThreeStar ()
	{
		SaveDialyTaskGainThreeStar (ReadDialyTaskGainThreeStar () + 1);
	}

	/// <summary>
	/// Deletes the nine daily tallies, so their reads fall back to 0, then clears the reward flags
	/// and the collect flag. The four in-memory fight counters are not reset here: until
	/// ReadFightingSuccessDialyTask reloads them, a SaveFightingSuccessDialyTask writes their
	/// earlier totals back.
	/// </summary>
	public static void ClearDialyTaskDatas ()
	{
		PlayerPrefs.DeleteKey (DialyTask_KillEnemy);
		PlayerPrefs.DeleteKey (DialyTask_GemEquip);
		PlayerPrefs.DeleteKey (DialyTask_GemFusion);
		PlayerPrefs.DeleteKey (DialyTask_ShieldDefendSuccess);
		PlayerPrefs.DeleteKey (DialyTask_SwordDefendSuccess);
		PlayerPrefs.DeleteKey (DialyTask_AvoidSuccess);
		PlayerPrefs.DeleteKey (DialyTask_DrunkPotion);
		PlayerPrefs.DeleteKey (DialyTask_MustKill);
		PlayerPrefs.DeleteKey (DialyTask_GainThreeStar);
		// The reward flags are cleared through their own Clear method, which also saves them,
		// instead of by deleting keys.
		ClearDialyTaskTodayRewards ();
		SaveDialyTaskCollectReward (false);
	}

	/*BattleLevel*/
	public static void SaveBattleLevelSumNumber (int number)
	{
		// Uncached count, with fallback 0.
		PlayerPrefs.SetInt (BattleLevel_Sum_Number, number);
	}

	public static int ReadBattleLevelSumNumber ()
	{
		return PlayerPrefs.GetInt (BattleLevel_Sum_Number, 0);
	}

	/// <summary>
	/// Keyed by the entry's ID, with the same insert-or-replace and per-ID JSON key as
	/// SaveWeaponInfo.
	/// </summary>
	public static void SaveBattleLevelInfo (BattleLevelInfo weaponInfo)
	{
		if (BattleLevelInfoDic.ContainsKey (weaponInfo.ID)) {
			BattleLevelInfoDic [weaponInfo.ID] = weaponInfo;
		} else {
			BattleLevelInfoDic.Add (weaponInfo.ID, weaponInfo);
		}
		PlayerPrefs.SetString (BattleLevelInfo_Name + weaponInfo.ID.ToString (), JsonMapper.ToJson (BattleLevelInfoDic [weaponInfo.ID]));
	}

	public static BattleLevelInfo ReadBattleLevelInfo (int ID)
	{
		if (!BattleLevelInfo_Has_Read) {
			InitBattleLevelInfo ();
		}
		return BattleLevelInfoDic [ID];
	}

	public static void LoadBattleLevelInfoOver ()
	{
		SaveBattleLevelInfoIDs ();
		BattleLevelInfo_Has_Read = true;
	}

	static void SaveBattleLevelInfoIDs ()
	{
		PlayerPrefs.SetString (BattleLevelInfoIDsName, JsonMapper.ToJson (BattleLevelInfoIDs));
	}

	static void ReadBattleLevelInfoIDs ()
	{
		BattleLevelInfoIDs = JsonMapper.ToObject<List<int>> (PlayerPrefs.GetString (BattleLevelInfoIDsName, string.Empty));
		if (BattleLevelInfoIDs == null) {
			BattleLevelInfoIDs = new List<int> ();
		}
	}

	static void InitBattleLevelInfo ()
	{
		if (!BattleLevelInfo_Has_Read) {
			ReadBattleLevelInfoIDs ();
			for (int i = 0; i < BattleLevelInfoIDs.Count; i++) {
				BattleLevelInfoDic.Add (BattleLevelInfoIDs [i], JsonMapper.ToObject<BattleLevelInfo> (PlayerPrefs.GetString (BattleLevelInfo_Name + BattleLevelInfoIDs [i].ToString (), string.Empty)));
			}
			BattleLevelInfo_Has_Read = true;
		}
	}

	public static void SaveBattleChapterInfo (BattleChapterInfo weaponInfo)
	{
		// Builds the combined key: chapter 3 with difficulty 2 gives 3 + 2 * 10000 = 20003, used
		// both as the dictionary key and in the storage key BattleChapterInfo_Name20003.
		int key = weaponInfo.chapterID + weaponInfo.difficultyID * 10000;
		if (BattleChapterInfoDic.ContainsKey (key)) {
			BattleChapterInfoDic [key] = weaponInfo;
		} else {
			BattleChapterInfoDic.Add (key, weaponInfo);
		}
		PlayerPrefs.SetString (BattleChapterInfo_Name + key.ToString (), JsonMapper.ToJson (BattleChapterInfoDic [key]));
	}

	/// <summary>
	/// The arguments come as difficulty then chapter, the reverse of the order in which
	/// SaveBattleChapterInfo adds them, but the sum is the same: diff 2 and ID 3 look up 20003. An
	/// unknown pair throws KeyNotFoundException.
	/// </summary>
	public static BattleChapterInfo ReadBattleChapterInfo (int diff, int ID)
	{
		if (!BattleChapterInfo_Has_Read) {
			InitBattleChapterInfo ();
		}
		return BattleChapterInfoDic [diff * 10000 + ID];
	}

	public static void LoadBattleChapterInfoOver ()
	{
		SaveBattleChapterInfoIDs ();
		BattleChapterInfo_Has_Read = true;
	}

	static void SaveBattleChapterInfoIDs ()
	{
		PlayerPrefs.SetString (BattleChapterInfoIDsName, JsonMapper.ToJson (BattleChapterInfoIDs));
	}

	static void ReadBattleChapterInfoIDs ()
	{
		BattleChapterInfoIDs = JsonMapper.ToObject<List<int>> (PlayerPrefs.GetString (BattleChapterInfoIDsName, string.Empty));
		if (BattleChapterInfoIDs == null) {
			BattleChapterInfoIDs = new List<int> ();
		}
	}

	static void InitBattleChapterInfo ()
	{
		if (!BattleChapterInfo_Has_Read) {
			ReadBattleChapterInfoIDs ();
			for (int i = 0; i < BattleChapterInfoIDs.Count; i++) {
				BattleChapterInfoDic.Add (BattleChapterInfoIDs [i], JsonMapper.ToObject<BattleChapterInfo> (PlayerPrefs.GetString (BattleChapterInfo_Name + BattleChapterInfoIDs [i].ToString (), string.Empty)));
			}
			BattleChapterInfo_Has_Read = true;
		}
	}


	public static void SaveBattleDifficultyInfo (BattleDifficultyInfo weaponInfo)
	{
		// Keyed by difficultyID, so BattleDifficultyInfoIDs must list difficulty IDs.
		if (BattleDifficultyInfoDic.ContainsKey (weaponInfo.difficultyID)) {
			BattleDifficultyInfoDic [weaponInfo.difficultyID] = weaponInfo;
		} else {
			BattleDifficultyInfoDic.Add (weaponInfo.difficultyID, weaponInfo);
		}
		PlayerPrefs.SetString (BattleDifficultyInfo_Name + weaponInfo.difficultyID.ToString (), JsonMapper.ToJson (BattleDifficultyInfoDic [weaponInfo.difficultyID]));
	}

	/// <summary>
	/// Throws KeyNotFoundException for a difficulty that is not loaded.
	/// </summary>
	public static BattleDifficultyInfo ReadBattleDifficultyInfo (int ID)
	{
		if (!BattleDifficultyInfo_Has_Read) {
			InitBattleDifficultyInfo ();
		}
		return BattleDifficultyInfoDic [ID];
	}

	public static void LoadBattleDifficultyInfoOver ()
	{
		SaveBattleDifficultyInfoIDs ();
		BattleDifficultyInfo_Has_Read = true;
	}

	static void SaveBattleDifficultyInfoIDs ()
	{
		PlayerPrefs.SetString (BattleDifficultyInfoIDsName, JsonMapper.ToJson (BattleDifficultyInfoIDs));
	}

	static void ReadBattleDifficultyInfoIDs ()
	{
		BattleDifficultyInfoIDs = JsonMapper.ToObject<List<int>> (PlayerPrefs.GetString (BattleDifficultyInfoIDsName, string.Empty));
		if (BattleDifficultyInfoIDs == null) {
			BattleDifficultyInfoIDs = new List<int> ();
		}
	}

	static void InitBattleDifficultyInfo ()
	{
		if (!BattleDifficultyInfo_Has_Read) {
			ReadBattleDifficultyInfoIDs ();
			for (int i = 0; i < BattleDifficultyInfoIDs.Count; i++) {
				BattleDifficultyInfoDic.Add (BattleDifficultyInfoIDs [i], JsonMapper.ToObject<BattleDifficultyInfo> (PlayerPrefs.GetString (BattleDifficultyInfo_Name + BattleDifficultyInfoIDs [i].ToString (), string.Empty)));
			}
			BattleDifficultyInfo_Has_Read = true;
		}
	}

	public static void SaveCurrentBattleDifficultyID (int CurrentBattleDifficultyID)
	{
		CurrentBattleDifficultyID_Has_Read = true;
		CurrentBattleDifficultyIDValue = CurrentBattleDifficultyID;
		PlayerPrefs.SetInt (CurrentBattleDifficultyIDName, CurrentBattleDifficultyID);
	}

	public static int ReadCurrentBattleDifficultyID ()
	{
		if (!CurrentBattleDifficultyID_Has_Read) {
			InitCurrentBattleDifficultyID ();
		}
		return CurrentBattleDifficultyIDValue;
	}

	/// <summary>
	/// Falls back to the field's starting value of 1.
	/// </summary>
	static void InitCurrentBattleDifficultyID ()
	{
		if (!CurrentBattleDifficultyID_Has_Read) {
			CurrentBattleDifficultyIDValue = PlayerPrefs.GetInt (CurrentBattleDifficultyIDName, CurrentBattleDifficultyIDValue);
			CurrentBattleDifficultyID_Has_Read = true;
		}
	}

	public static void SaveCurrentBattleChapterID (int CurrentBattleChapterID)
	{
		CurrentBattleChapterID_Has_Read = true;
		CurrentBattleChapterIDValue = CurrentBattleChapterID;
		PlayerPrefs.SetInt (CurrentBattleChapterIDName, CurrentBattleChapterID);
	}

	public static int ReadCurrentBattleChapterID ()
	{
		if (!CurrentBattleChapterID_Has_Read) {
			InitCurrentBattleChapterID ();
		}
		return CurrentBattleChapterIDValue;
	}

	/// <summary>
	/// Falls back to 10 rather than the field's starting 0.
	/// </summary>
	static void InitCurrentBattleChapterID ()
	{
		if (!CurrentBattleChapterID_Has_Read) {
			CurrentBattleChapterIDValue = PlayerPrefs.GetInt (CurrentBattleChapterIDName, 10);
			CurrentBattleChapterID_Has_Read = true;
		}
	}

	public static void SaveCurrentBattleLevelID (int CurrentBattleLevelID)
	{
		CurrentBattleLevelID_Has_Read = true;
		CurrentBattleLevelIDValue = CurrentBattleLevelID;
		PlayerPrefs.SetInt (CurrentBattleLevelIDName, CurrentBattleLevelID);
	}

	public static int ReadCurrentBattleLevelID ()
	{
		if (!CurrentBattleLevelID_Has_Read) {
			InitCurrentBattleLevelID ();
		}
		return CurrentBattleLevelIDValue;
	}

	/// <summary>
	/// Also falls back to 10 rather than the field's 0.
	/// </summary>
	static void InitCurrentBattleLevelID ()
	{
		if (!CurrentBattleLevelID_Has_Read) {
			CurrentBattleLevelIDValue = PlayerPrefs.GetInt (CurrentBattleLevelIDName, 10);
			CurrentBattleLevelID_Has_Read = true;
		}
	}

	/// <summary>
	/// Uncached; a fresh install reads scene 1.
	/// </summary>
	public static void SaveSceneID (int ID)
	{
		PlayerPrefs.SetInt (SceneID, ID);
	}

	public static int ReadSceneID ()
	{
		return PlayerPrefs.GetInt (SceneID, 1);
	}



	/// <summary>
	/// Uncached; ReadAICurrentID falls back to AI_Current_ID_Default.
	/// </summary>
	public static void SaveAICurrentID (int ID)
	{
		PlayerPrefs.SetInt (AI_Current_ID, ID);
	}

	public static int ReadAICurrentID ()
	{
		return PlayerPrefs.GetInt (AI_Current_ID, AI_Current_ID_Default);
	}


	// Gift Pack
	public static void SaveGiftPackSumNumber (int GiftPackSumNumber)
	{
		GiftPackSumNumber_Has_Read = true;
		GiftPackSumNumberValue = GiftPackSumNumber;
		PlayerPrefs.SetInt (GiftPackSumNumberName, GiftPackSumNumber);
	}

	public static int ReadGiftPackSumNumber ()
	{
		if (!GiftPackSumNumber_Has_Read) {
			InitGiftPackSumNumber ();
		}
		return GiftPackSumNumberValue;
	}

	/// <summary>
	/// Falls back to 10, not the field's 0.
	/// </summary>
	static void InitGiftPackSumNumber ()
	{
		if (!GiftPackSumNumber_Has_Read) {
			GiftPackSumNumberValue = PlayerPrefs.GetInt (GiftPackSumNumberName, 10);
			GiftPackSumNumber_Has_Read = true;
		}
	}

	public static void SaveGiftPackInfo (GiftPackInfo weaponInfo)
	{
		if (GiftPackInfoDic.ContainsKey (weaponInfo.ID)) {
			GiftPackInfoDic [weaponInfo.ID] = weaponInfo;
		} else {
			GiftPackInfoDic.Add (weaponInfo.ID, weaponInfo);
		}
		PlayerPrefs.SetString (GiftPackInfo_Name + weaponInfo.ID.ToString (), JsonMapper.ToJson (GiftPackInfoDic [weaponInfo.ID]));
	}

	/// <summary>
	/// Throws KeyNotFoundException for an ID that is not loaded.
	/// </summary>
	public static GiftPackInfo ReadGiftPackInfo (int ID)
	{
		if (!GiftPackInfo_Has_Read) {
			InitGiftPackInfo ();
		}
		return GiftPackInfoDic [ID];
	}

	public static void LoadGiftPackInfoOver ()
	{
		SaveGiftPackInfoIDs ();
		GiftPackInfo_Has_Read = true;
	}

	static void SaveGiftPackInfoIDs ()
	{
		PlayerPrefs.SetString (GiftPackInfoIDsName, JsonMapper.ToJson (GiftPackInfoIDs));
	}

	static void ReadGiftPackInfoIDs ()
	{
		GiftPackInfoIDs = JsonMapper.ToObject<List<int>> (PlayerPrefs.GetString (GiftPackInfoIDsName, string.Empty));
		if (GiftPackInfoIDs == null) {
			GiftPackInfoIDs = new List<int> ();
		}
	}

	/// <summary>
	/// Public, unlike most Init methods. The flag check stops repeated calls from running the Add
	/// loop again.
	/// </summary>
	public static void InitGiftPackInfo ()
	{
		if (!GiftPackInfo_Has_Read) {
			ReadGiftPackInfoIDs ();
			for (int i = 0; i < GiftPackInfoIDs.Count; i++) {
				GiftPackInfoDic.Add (GiftPackInfoIDs [i], JsonMapper.ToObject<GiftPackInfo> (PlayerPrefs.GetString (GiftPackInfo_Name + GiftPackInfoIDs [i].ToString (), string.Empty)));
			}
			GiftPackInfo_Has_Read = true;
		}
	}

	/// <summary>
	/// has finised first level
	/// </summary>
	/// <param name="FinishedFirstLevel">If set to <c>true</c> finished first level.</param>
	public static void SaveFinishedFirstLevel (bool FinishedFirstLevel)
	{
		FinishedFirstLevel_Has_Read = true;
		FinishedFirstLevelValue = FinishedFirstLevel;
		PlayerPrefs.SetInt (FinishedFirstLevelName, FinishedFirstLevel ? 1 : 0);
	}

	public static bool ReadFinishedFirstLevel ()
	{
		if (!FinishedFirstLevel_Has_Read) {
			InitFinishedFirstLevel ();
		}
		return FinishedFirstLevelValue;
	}

	/// <summary>
	/// Falls back to the field's false.
	/// </summary>
	static void InitFinishedFirstLevel ()
	{
		if (!FinishedFirstLevel_Has_Read) {
			FinishedFirstLevelValue = PlayerPrefs.GetInt (FinishedFirstLevelName, FinishedFirstLevelValue ? 1 : 0) > 0;
			FinishedFirstLevel_Has_Read = true;
		}
	}

	/// <summary>
	/// limitedTime
	/// </summary>
	public static void SaveLimitedTimeLastShowTime (long LimitedTimeLastShowTime)
	{
		// Stored as decimal text because PlayerPrefs has no long setter; the flag and cache are
		// updated too.
		LimitedTimeLastShowTime_Has_Read = true;
		LimitedTimeLastShowTimeValue = LimitedTimeLastShowTime;
		PlayerPrefs.SetString (LimitedTimeLastShowTimeName, LimitedTimeLastShowTime.ToString ());
	}

	public static long ReadLimitedTimeLastShowTime ()
	{
		if (!LimitedTimeLastShowTime_Has_Read) {
			InitLimitedTimeLastShowTime ();
		}
		return LimitedTimeLastShowTimeValue;
	}

	/// <summary>
	/// Parses the stored text, or the field's current value as text when the key is absent, so a
	/// fresh install reads 0. Stored text that is not a valid long makes long.Parse throw
	/// FormatException.
	/// </summary>
	public static void InitLimitedTimeLastShowTime ()
	{
		if (!LimitedTimeLastShowTime_Has_Read) {
			LimitedTimeLastShowTimeValue = long.Parse (PlayerPrefs.GetString (LimitedTimeLastShowTimeName, LimitedTimeLastShowTimeValue.ToString ()));
			LimitedTimeLastShowTime_Has_Read = true;
		}
	}

	public static void SaveLimitedTimeContinueTime (long LimitedTimeContinueTime)
	{
		LimitedTimeContinueTime_Has_Read = true;
		LimitedTimeContinueTimeValue = LimitedTimeContinueTime;
		PlayerPrefs.SetString (LimitedTimeContinueTimeName, LimitedTimeContinueTime.ToString ());
	}

	public static long ReadLimitedTimeContinueTime ()
	{
		if (!LimitedTimeContinueTime_Has_Read) {
			InitLimitedTimeContinueTime ();
		}
		return LimitedTimeContinueTimeValue;
	}

	/// <summary>
	/// Parses the same way as InitLimitedTimeLastShowTime; with nothing stored it yields the
	/// field's initial 57600.
	/// </summary>
	public static void InitLimitedTimeContinueTime ()
	{
		if (!LimitedTimeContinueTime_Has_Read) {
			LimitedTimeContinueTimeValue = long.Parse (PlayerPrefs.GetString (LimitedTimeContinueTimeName, LimitedTimeContinueTimeValue.ToString ()));
			LimitedTimeContinueTime_Has_Read = true;
		}
	}

	/// <summary>
	/// Save and Read Daily Bonus
	/// DailyBonusSumNumberName
	/// </summary>
	public static void SaveDailyBonusSumNumber (int DailyBonusSumNumber)
	{
		DailyBonusSumNumber_Has_Read = true;
		DailyBonusSumNumberValue = DailyBonusSumNumber;
		PlayerPrefs.SetInt (DailyBonusSumNumberName, DailyBonusSumNumber);
	}

	public static int ReadDailyBonusSumNumber ()
	{
		if (!DailyBonusSumNumber_Has_Read) {
			InitDailyBonusSumNumber ();
		}
		return DailyBonusSumNumberValue;
	}

	/// <summary>
	/// Falls back to 10, not the field's 0.
	/// </summary>
	static void InitDailyBonusSumNumber ()
	{
		if (!DailyBonusSumNumber_Has_Read) {
			DailyBonusSumNumberValue = PlayerPrefs.GetInt (DailyBonusSumNumberName, 10);
			DailyBonusSumNumber_Has_Read = true;
		}
	}

	/// <summary>
	/// Same insert-or-replace and per-ID JSON key as SaveWeaponInfo. DailyBonusInfoIDs must list
	/// the ID when LoadDailyBonusInfoOver runs for a later run to reload the entry.
	/// </summary>
	public static void SaveDailyBonusInfo (DailyBonusInfo weaponInfo)
	{
		if (DailyBonusInfoDic.ContainsKey (weaponInfo.ID)) {
			DailyBonusInfoDic [weaponInfo.ID] = weaponInfo;
		} else {
			DailyBonusInfoDic.Add (weaponInfo.ID, weaponInfo);
		}
		PlayerPrefs.SetString (DailyBonusInfo_Name + weaponInfo.ID.ToString (), JsonMapper.ToJson (DailyBonusInfoDic [weaponInfo.ID]));
	}

	public static DailyBonusInfo ReadDailyBonusInfo (int ID)
	{
		if (!DailyBonusInfo_Has_Read) {
			InitDailyBonusInfo ();
		}
		return DailyBonusInfoDic [ID];
	}

	public static void LoadDailyBonusInfoOver ()
	{
		SaveDailyBonusInfoIDs ();
		DailyBonusInfo_Has_Read = true;
	}

	static void SaveDailyBonusInfoIDs ()
	{
		PlayerPrefs.SetString (DailyBonusInfoIDsName, JsonMapper.ToJson (DailyBonusInfoIDs));
	}

	static void ReadDailyBonusInfoIDs ()
	{
		DailyBonusInfoIDs = JsonMapper.ToObject<List<int>> (PlayerPrefs.GetString (DailyBonusInfoIDsName, string.Empty));
		if (DailyBonusInfoIDs == null) {
			DailyBonusInfoIDs = new List<int> ();
		}
	}

	static void InitDailyBonusInfo ()
	{
		if (!DailyBonusInfo_Has_Read) {
			ReadDailyBonusInfoIDs ();
			for (int i = 0; i < DailyBonusInfoIDs.Count; i++) {
				DailyBonusInfoDic.Add (DailyBonusInfoIDs [i], JsonMapper.ToObject<DailyBonusInfo> (PlayerPrefs.GetString (DailyBonusInfo_Name + DailyBonusInfoIDs [i].ToString (), string.Empty)));
			}
			DailyBonusInfo_Has_Read = true;
		}
	}

	/// <summary>
	/// Stored as decimal text, cached, and flagged as read.
	/// </summary>
	public static void SaveDailyBonusUpdateTime (long DailyBonusUpdateTime)
	{
		DailyBonusUpdateTime_Has_Read = true;
		DailyBonusUpdateTimeValue = DailyBonusUpdateTime;
		PlayerPrefs.SetString (DailyBonusUpdateTimeName, DailyBonusUpdateTime.ToString ());
	}

	public static long ReadDailyBonusUpdateTime ()
	{
		if (!DailyBonusUpdateTime_Has_Read) {
			InitDailyBonusUpdateTime ();
		}
		return DailyBonusUpdateTimeValue;
	}

	/// <summary>
	/// Parses the stored decimal text, falling back to the field's 0.
	/// </summary>
	public static void InitDailyBonusUpdateTime ()
	{
		if (!DailyBonusUpdateTime_Has_Read) {
			DailyBonusUpdateTimeValue = long.Parse (PlayerPrefs.GetString (DailyBonusUpdateTimeName, DailyBonusUpdateTimeValue.ToString ()));
			DailyBonusUpdateTime_Has_Read = true;
		}
	}

	public static void SaveDailyBonusCurrentID (int DailyBonusCurrentID)
	{
		DailyBonusCurrentID_Has_Read = true;
		DailyBonusCurrentIDValue = DailyBonusCurrentID;
		PlayerPrefs.SetInt (DailyBonusCurrentIDName, DailyBonusCurrentID);
	}

	public static int ReadDailyBonusCurrentID ()
	{
		if (!DailyBonusCurrentID_Has_Read) {
			InitDailyBonusCurrentID ();
		}
		return DailyBonusCurrentIDValue;
	}

	/// <summary>
	/// Falls back to the field's current value, which is 0 at start.
	/// </summary>
	public static void InitDailyBonusCurrentID ()
	{
		if (!DailyBonusCurrentID_Has_Read) {
			DailyBonusCurrentIDValue = PlayerPrefs.GetInt (DailyBonusCurrentIDName, DailyBonusCurrentIDValue);
			DailyBonusCurrentID_Has_Read = true;
		}
	}

	public static void SaveDailyBonusRewardDays (int DailyBonusRewardDays)
	{
		DailyBonusRewardDays_Has_Read = true;
		DailyBonusRewardDaysValue = DailyBonusRewardDays;
		PlayerPrefs.SetInt (DailyBonusRewardDaysName, DailyBonusRewardDays);
	}

	public static int ReadDailyBonusRewardDays ()
	{
		if (!DailyBonusRewardDays_Has_Read) {
			InitDailyBonusRewardDays ();
		}
		return DailyBonusRewardDaysValue;
	}

	/// <summary>
	/// Falls back to the field's current value, which is 0 at start.
	/// </summary>
	public static void InitDailyBonusRewardDays ()
	{
		if (!DailyBonusRewardDays_Has_Read) {
			DailyBonusRewardDaysValue = PlayerPrefs.GetInt (DailyBonusRewardDaysName, DailyBonusRewardDaysValue);
			DailyBonusRewardDays_Has_Read = true;
		}
	}

	/// <summary>
	/// has gained gems
	/// HasGainedGemsName
	/// </summary>
	public static void SaveHasGainedGems (bool HasGainedGems)
	{
		HasGainedGems_Has_Read = true;
		HasGainedGemsValue = HasGainedGems;
		PlayerPrefs.SetInt (HasGainedGemsName, HasGainedGems ? 1 : 0);
	}

	public static bool ReadHasGainedGems ()
	{
		if (!HasGainedGems_Has_Read) {
			InitHasGainedGems ();
		}
		return HasGainedGemsValue;
	}

	/// <summary>
	/// Falls back to the field's false; the tutorial and star flags below all load the same way.
	/// </summary>
	static void InitHasGainedGems ()
	{
		if (!HasGainedGems_Has_Read) {
			HasGainedGemsValue = PlayerPrefs.GetInt (HasGainedGemsName, HasGainedGemsValue ? 1 : 0) > 0;
			HasGainedGems_Has_Read = true;
		}
	}

	/// <summary>
	/// equip gems
	/// EquipGemsTutorialFinishedName
	/// </summary>
	public static void SaveEquipGemsTutorialFinished (bool EquipGemsTutorialFinished)
	{
		EquipGemsTutorialFinished_Has_Read = true;
		EquipGemsTutorialFinishedValue = EquipGemsTutorialFinished;
		PlayerPrefs.SetInt (EquipGemsTutorialFinishedName, EquipGemsTutorialFinished ? 1 : 0);
	}

	public static bool ReadEquipGemsTutorialFinished ()
	{
		if (!EquipGemsTutorialFinished_Has_Read) {
			InitEquipGemsTutorialFinished ();
		}
		return EquipGemsTutorialFinishedValue;
	}

	static void InitEquipGemsTutorialFinished ()
	{
		if (!EquipGemsTutorialFinished_Has_Read) {
			EquipGemsTutorialFinishedValue = PlayerPrefs.GetInt (EquipGemsTutorialFinishedName, EquipGemsTutorialFinishedValue ? 1 : 0) > 0;
			EquipGemsTutorialFinished_Has_Read = true;
		}
	}

	/// <summary>
	/// CanShow5Stars
	/// CanShow5StarsName
	/// </summary>
	public static void SaveCanShow5Stars (bool CanShow5Stars)
	{
		CanShow5Stars_Has_Read = true;
		CanShow5StarsValue = CanShow5Stars;
		PlayerPrefs.SetInt (CanShow5StarsName, CanShow5Stars ? 1 : 0);
	}

	public static bool ReadCanShow5Stars ()
	{
		if (!CanShow5Stars_Has_Read) {
			InitCanShow5Stars ();
		}
		return CanShow5StarsValue;
	}

	static void InitCanShow5Stars ()
	{
		if (!CanShow5Stars_Has_Read) {
			CanShow5StarsValue = PlayerPrefs.GetInt (CanShow5StarsName, CanShow5StarsValue ? 1 : 0) > 0;
			CanShow5Stars_Has_Read = true;
		}
	}

	/// <summary>
	/// HaveShow5Stars
	/// HaveShow5StarsName
	/// </summary>
	public static void SaveHaveShow5Stars (bool HaveShow5Stars)
	{
		HaveShow5Stars_Has_Read = true;
		HaveShow5StarsValue = HaveShow5Stars;
		PlayerPrefs.SetInt (HaveShow5StarsName, HaveShow5Stars ? 1 : 0);
	}

	public static bool ReadHaveShow5Stars ()
	{
		if (!HaveShow5Stars_Has_Read) {
			InitHaveShow5Stars ();
		}
		return HaveShow5StarsValue;
	}

	static void InitHaveShow5Stars ()
	{
		if (!HaveShow5Stars_Has_Read) {
			HaveShow5StarsValue = PlayerPrefs.GetInt (HaveShow5StarsName, HaveShow5StarsValue ? 1 : 0) > 0;
			HaveShow5Stars_Has_Read = true;
		}
	}

	/// <summary>
	/// Have Show Role Tutorial
	/// HaveShowRoleTutorialName
	/// </summary>
	public static void SaveHaveShowRoleTutorial (bool HaveShowRoleTutorial)
	{
		HaveShowRoleTutorial_Has_Read = true;
		HaveShowRoleTutorialValue = HaveShowRoleTutorial;
		PlayerPrefs.SetInt (HaveShowRoleTutorialName, HaveShowRoleTutorial ? 1 : 0);
	}

	public static bool ReadHaveShowRoleTutorial ()
	{
		if (!HaveShowRoleTutorial_Has_Read) {
			InitHaveShowRoleTutorial ();
		}
		return HaveShowRoleTutorialValue;
	}

	static void InitHaveShowRoleTutorial ()
	{
		if (!HaveShowRoleTutorial_Has_Read) {
			HaveShowRoleTutorialValue = PlayerPrefs.GetInt (HaveShowRoleTutorialName, HaveShowRoleTutorialValue ? 1 : 0) > 0;
			HaveShowRoleTutorial_Has_Read = true;
		}
	}

	/// <summary>
	/// Have Show Buy BetterWeapon Tutorial
	/// HaveShowBuyBetterWeaponTutorialName
	/// </summary>
	public static void SaveHaveShowBuyBetterWeaponTutorial (bool HaveShowBuyBetterWeaponTutorial)
	{
		HaveShowBuyBetterWeaponTutorial_Has_Read = true;
		HaveShowBuyBetterWeaponTutorialValue = HaveShowBuyBetterWeaponTutorial;
		PlayerPrefs.SetInt (HaveShowBuyBetterWeaponTutorialName, HaveShowBuyBetterWeaponTutorial ? 1 : 0);
	}

	public static bool ReadHaveShowBuyBetterWeaponTutorial ()
	{
		if (!HaveShowBuyBetterWeaponTutorial_Has_Read) {
			InitHaveShowBuyBetterWeaponTutorial ();
		}
		return HaveShowBuyBetterWeaponTutorialValue;
	}

	static void InitHaveShowBuyBetterWeaponTutorial ()
	{
		if (!HaveShowBuyBetterWeaponTutorial_Has_Read) {
			HaveShowBuyBetterWeaponTutorialValue = PlayerPrefs.GetInt (HaveShowBuyBetterWeaponTutorialName, HaveShowBuyBetterWeaponTutorialValue ? 1 : 0) > 0;
			HaveShowBuyBetterWeaponTutorial_Has_Read = true;
		}
	}

	/// <summary>
	/// Have Show Equip BetterWeapon Tutorial
	/// HaveShowEquipBetterWeaponTutorialName
	/// </summary>
	public static void SaveHaveShowEquipBetterWeaponTutorial (bool HaveShowEquipBetterWeaponTutorial)
	{
		HaveShowEquipBetterWeaponTutorial_Has_Read = true;
		HaveShowEquipBetterWeaponTutorialValue = HaveShowEquipBetterWeaponTutorial;
		PlayerPrefs.SetInt (HaveShowEquipBetterWeaponTutorialName, HaveShowEquipBetterWeaponTutorial ? 1 : 0);
	}

	public static bool ReadHaveShowEquipBetterWeaponTutorial ()
	{
		if (!HaveShowEquipBetterWeaponTutorial_Has_Read) {
			InitHaveShowEquipBetterWeaponTutorial ();
		}
		return HaveShowEquipBetterWeaponTutorialValue;
	}

	static void InitHaveShowEquipBetterWeaponTutorial ()
	{
		if (!HaveShowEquipBetterWeaponTutorial_Has_Read) {
			HaveShowEquipBetterWeaponTutorialValue = PlayerPrefs.GetInt (HaveShowEquipBetterWeaponTutorialName, HaveShowEquipBetterWeaponTutorialValue ? 1 : 0) > 0;
			HaveShowEquipBetterWeaponTutorial_Has_Read = true;
		}
	}

	/// <summary>
	/// HasBuyedSkillPointsTimesName
	/// </summary>
	public static void SaveHasBuyedSkillPointsTimes (int HasBuyedSkillPointsTimes)
	{
		HasBuyedSkillPointsTimes_Has_Read = true;
		HasBuyedSkillPointsTimesValue = HasBuyedSkillPointsTimes;
		PlayerPrefs.SetInt (HasBuyedSkillPointsTimesName, HasBuyedSkillPointsTimes);
	}

	public static int ReadHasBuyedSkillPointsTimes ()
	{
		if (!HasBuyedSkillPointsTimes_Has_Read) {
			InitHasBuyedSkillPointsTimes ();
		}
		return HasBuyedSkillPointsTimesValue;
	}

	/// <summary>
	/// Falls back to the field's current value, which is 0 at start.
	/// </summary>
	static void InitHasBuyedSkillPointsTimes ()
	{
		if (!HasBuyedSkillPointsTimes_Has_Read) {
			HasBuyedSkillPointsTimesValue = PlayerPrefs.GetInt (HasBuyedSkillPointsTimesName, HasBuyedSkillPointsTimesValue);
			HasBuyedSkillPointsTimes_Has_Read = true;
		}
	}

	/// <summary>
	/// Difficulty has unlock
	/// DifficultyHasUnlock_Array
	/// </summary>
	public static void ReadDifficultyHasUnlock ()
	{
		if (!DifficultyHasUnlock_Has_Read) {
			InitDifficultyHasUnlock ();
		}
	}

	/// <summary>
	/// Writes all three slots from the public array.
	/// </summary>
	public static void SaveDifficultyHasUnlock ()
	{
		DifficultyHasUnlock_Has_Read = true;

		for (int i = 0; i < 3; i++) {
			PlayerPrefs.SetInt (DifficultyHasUnlock_Array + i.ToString (), DifficultyHasUnlock [i] ? 1 : 0);
		}
	}

	/// <summary>
	/// Each slot falls back to its current value, so only the first difficulty reads as unlocked on
	/// a fresh install.
	/// </summary>
	public static void InitDifficultyHasUnlock ()
	{
		if (!DifficultyHasUnlock_Has_Read) {
			DifficultyHasUnlock_Has_Read = true;
			for (int i = 0; i < 3; i++) {
				DifficultyHasUnlock [i] = PlayerPrefs.GetInt (DifficultyHasUnlock_Array + i.ToString (), DifficultyHasUnlock [i] ? 1 : 0) > 0;
			}
		}
	}

	/// <summary>
	/// HaveShowUnlockDifficulty2 Tutorial
	/// HaveShowUnlockDifficulty2TutorialName
	/// </summary>
	public static void SaveHaveShowUnlockDifficulty2Tutorial (bool HaveShowUnlockDifficulty2Tutorial)
	{
		HaveShowUnlockDifficulty2Tutorial_Has_Read = true;
		HaveShowUnlockDifficulty2TutorialValue = HaveShowUnlockDifficulty2Tutorial;
		PlayerPrefs.SetInt (HaveShowUnlockDifficulty2TutorialName, HaveShowUnlockDifficulty2Tutorial ? 1 : 0);
	}

	public static bool ReadHaveShowUnlockDifficulty2Tutorial ()
	{
		if (!HaveShowUnlockDifficulty2Tutorial_Has_Read) {
			InitHaveShowUnlockDifficulty2Tutorial ();
		}
		return HaveShowUnlockDifficulty2TutorialValue;
	}

	static void InitHaveShowUnlockDifficulty2Tutorial ()
	{
		if (!HaveShowUnlockDifficulty2Tutorial_Has_Read) {
			HaveShowUnlockDifficulty2TutorialValue = PlayerPrefs.GetInt (HaveShowUnlockDifficulty2TutorialName, HaveShowUnlockDifficulty2TutorialValue ? 1 : 0) > 0;
			HaveShowUnlockDifficulty2Tutorial_Has_Read = true;
		}
	}

	/// <summary>
	/// HaveShowUnlockDifficulty3 Tutorial
	/// HaveShowUnlockDifficulty3TutorialName
	/// </summary>
	public static void SaveHaveShowUnlockDifficulty3Tutorial (bool HaveShowUnlockDifficulty3Tutorial)
	{
		HaveShowUnlockDifficulty3Tutorial_Has_Read = true;
		HaveShowUnlockDifficulty3TutorialValue = HaveShowUnlockDifficulty3Tutorial;
		PlayerPrefs.SetInt (HaveShowUnlockDifficulty3TutorialName, HaveShowUnlockDifficulty3Tutorial ? 1 : 0);
	}

	public static bool ReadHaveShowUnlockDifficulty3Tutorial ()
	{
		if (!HaveShowUnlockDifficulty3Tutorial_Has_Read) {
			InitHaveShowUnlockDifficulty3Tutorial ();
		}
		return HaveShowUnlockDifficulty3TutorialValue;
	}

	static void InitHaveShowUnlockDifficulty3Tutorial ()
	{
		if (!HaveShowUnlockDifficulty3Tutorial_Has_Read) {
			HaveShowUnlockDifficulty3TutorialValue = PlayerPrefs.GetInt (HaveShowUnlockDifficulty3TutorialName, HaveShowUnlockDifficulty3TutorialValue ? 1 : 0) > 0;
			HaveShowUnlockDifficulty3Tutorial_Has_Read = true;
		}
	}

	/// <summary>
	/// last battle player wined or not
	/// LastBattlePlayerWinedName
	/// </summary>
	public static void SaveLastBattlePlayerWined (bool LastBattlePlayerWined)
	{
		LastBattlePlayerWined_Has_Read = true;
		LastBattlePlayerWinedValue = LastBattlePlayerWined;
		PlayerPrefs.SetInt (LastBattlePlayerWinedName, LastBattlePlayerWined ? 1 : 0);
	}

	public static bool ReadLastBattlePlayerWined ()
	{
		if (!LastBattlePlayerWined_Has_Read) {
			InitLastBattlePlayerWined ();
		}
		return LastBattlePlayerWinedValue;
	}

	static void InitLastBattlePlayerWined ()
	{
		if (!LastBattlePlayerWined_Has_Read) {
			LastBattlePlayerWinedValue = PlayerPrefs.GetInt (LastBattlePlayerWinedName, LastBattlePlayerWinedValue ? 1 : 0) > 0;
			LastBattlePlayerWined_Has_Read = true;
		}
	}

	/// <summary>
	/// MoreGameClicked
	/// MoreGameClickedName
	/// </summary>
	public static void SaveMoreGameClicked (bool MoreGameClicked)
	{
		// Storing false also calls AndroidUnityInteract.cancleAllNotification.
		MoreGameClicked_Has_Read = true;
		MoreGameClickedValue = MoreGameClicked;
		PlayerPrefs.SetInt (MoreGameClickedName, MoreGameClicked ? 1 : 0);
		if (!MoreGameClicked) {
			AndroidUnityInteract.cancleAllNotification ();
		}

	}

	public static bool ReadMoreGameClicked ()
	{
		if (!MoreGameClicked_Has_Read) {
			InitMoreGameClicked ();
		}
		return MoreGameClickedValue;
	}

	static void InitMoreGameClicked ()
	{
		if (!MoreGameClicked_Has_Read) {
			MoreGameClickedValue = PlayerPrefs.GetInt (MoreGameClickedName, MoreGameClickedValue ? 1 : 0) > 0;
			MoreGameClicked_Has_Read = true;
		}
	}

	/// <summary>
	/// LastGetHealthPotionTime
	/// LastGetHealthPotionTimeName
	/// </summary>
	public static void SaveLastGetHealthPotionTime (long LastGetHealthPotionTime)
	{
		// Stored as decimal text and cached; InitLastGetHealthPotionTime parses it back and falls
		// back to -1.
		LastGetHealthPotionTime_Has_Read = true;
		LastGetHealthPotionTimeValue = LastGetHealthPotionTime;
		PlayerPrefs.SetString (LastGetHealthPotionTimeName, LastGetHealthPotionTime.ToString ());
	}

	public static long ReadLastGetHealthPotionTime ()
	{
		if (!LastGetHealthPotionTime_Has_Read) {
			InitLastGetHealthPotionTime ();
		}
		return LastGetHealthPotionTimeValue;
	}

	/// <summary>
	/// A stored string that is not a valid long makes long.Parse throw FormatException.
	/// </summary>
	public static void InitLastGetHealthPotionTime ()
	{
		if (!LastGetHealthPotionTime_Has_Read) {
			LastGetHealthPotionTimeValue = long.Parse (PlayerPrefs.GetString (LastGetHealthPotionTimeName, LastGetHealthPotionTimeValue.ToString ()));
			LastGetHealthPotionTime_Has_Read = true;
		}
	}

	/// <summary>
	/// Storing false also calls AndroidUnityInteract.cancleAllNotification, as
	/// SaveFlurryFirstLoadingEnd does below.
	/// </summary>
	public static void SaveFlurryFirstLoadingStart (bool FlurryFirstLoadingStart)
	{
		FlurryFirstLoadingStart_Has_Read = true;
		FlurryFirstLoadingStartValue = FlurryFirstLoadingStart;
		PlayerPrefs.SetInt (FlurryFirstLoadingStartName, FlurryFirstLoadingStart ? 1 : 0);
		if (!FlurryFirstLoadingStart) {
			AndroidUnityInteract.cancleAllNotification ();
		}

	}

	public static bool ReadFlurryFirstLoadingStart ()
	{
		if (!FlurryFirstLoadingStart_Has_Read) {
			InitFlurryFirstLoadingStart ();
		}
		return FlurryFirstLoadingStartValue;
	}

	static void InitFlurryFirstLoadingStart ()
	{
		if (!FlurryFirstLoadingStart_Has_Read) {
			FlurryFirstLoadingStartValue = PlayerPrefs.GetInt (FlurryFirstLoadingStartName, FlurryFirstLoadingStartValueDefaultValue ? 1 : 0) > 0;
			FlurryFirstLoadingStart_Has_Read = true;
		}
	}

	/// <summary>
	/// Flurry First Loading End
	/// </summary>
	public static void SaveFlurryFirstLoadingEnd (bool FlurryFirstLoadingEnd)
	{
		FlurryFirstLoadingEnd_Has_Read = true;
		FlurryFirstLoadingEndValue = FlurryFirstLoadingEnd;
		PlayerPrefs.SetInt (FlurryFirstLoadingEndName, FlurryFirstLoadingEnd ? 1 : 0);
		if (!FlurryFirstLoadingEnd) {
			AndroidUnityInteract.cancleAllNotification ();
		}

	}

	public static bool ReadFlurryFirstLoadingEnd ()
	{
		if (!FlurryFirstLoadingEnd_Has_Read) {
			InitFlurryFirstLoadingEnd ();
		}
		return FlurryFirstLoadingEndValue;
	}

	/// <summary>
	/// Falls back to FlurryFirstLoadingEndValueDefaultValue rather than to the field, as the Start
	/// loader does; most other boolean loaders use their own field.
	/// </summary>
	static void InitFlurryFirstLoadingEnd ()
	{
		if (!FlurryFirstLoadingEnd_Has_Read) {
			FlurryFirstLoadingEndValue = PlayerPrefs.GetInt (FlurryFirstLoadingEndName, FlurryFirstLoadingEndValueDefaultValue ? 1 : 0) > 0;
			FlurryFirstLoadingEnd_Has_Read = true;
		}
	}


}
