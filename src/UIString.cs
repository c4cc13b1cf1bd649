/*
 * Holds the English text the UI shows: hints, toasts, talent and achievement descriptions, loading
 * tips and the parts of confirmation windows. The five Window arrays are parallel: one index
 * selects a title, a message and either an OK label or a Yes/No pair, and each array holds 20
 * entries, the value of WindowConfirNum. Other tables are keyed by ids shared with ResourceString,
 * such as gift pack ids.
 */
using UnityEngine;
using System.Collections.Generic;
public class UIString {

	public const string DailyBonusHints = "You need to connect the network to receive daily bonus.";
	public const string FreePotionNotConnetHints = " You need to connect to network to recieve the free Health Potion.";
	public const string FreePotionIsCoolingDownHints = "The free Health Potion is still in the duration of the cooldown period.";
	public const string FreePotionSuccessHints = "You recieved a free Health Potion. You can recieve a free Health Potion every once in a while.";
	public const string PurchaseHints = "Purchase Successfully!";
	/// <summary>
	/// Equals the length of each Window array; a new dialog needs an entry at the same index in all
	/// five arrays.
	/// </summary>
	private const int WindowConfirNum = 20;

	/// <summary>
	/// Indices 0 to 4 reject a potion whose effect is already applied or whose target is full; 5 to
	/// 9 confirm that a potion took effect.
	/// </summary>
	public static string[] GameReadyWords = {
		"Your health is full!",
		"EXP has aready boosted, don't use the potion again!",
		"Defense has aready boosted, don't use the potion again!",
		"Attack has aready boosted, don't use the potion again!",
		"All status have aready boosted, don't use the potion again!",
		"All status boosted!",
		"EXP doubled!",
		"Defense doubled!",
		"Attack doubled!",
		"Health recovered!"
	};

	/// <summary>
	/// The second entry ends in a space so that a level number appended to it reads correctly.
	/// </summary>
	public static string[] GameFightingHints = {
		"Fearless (Revival with 10% health).",
		"Congratulations, your level is up to "
	};

	/// <summary>
	/// Selected by position, so reordering entries shifts every message chosen by index.
	/// </summary>
	public static string[] WeaponMainHints = {	
		"Gem bag is full!",
		"Need 3 gems to fuse!",
		"The rare Gems can upgrade only with two same shape Extreame Gems!",
		"The gem has been max level!",
		"Congratulations, gem fused successfully!",
		"Only three same shape and size gem can be fused!",
		"You can't change the equipments in fighting!"
	};

	/// <summary>
	/// Display titles per gift pack id; the asset name for each id is in
	/// ResourceString.GiftPackName.
	/// </summary>
	public static Dictionary<int, string> GiftPackTitle = new Dictionary<int, string>{
		{80010001,"Beginner's Pack"},
		{80010002,"Elite's Pack"},
		{80010003,"Master's Pack"},
		{80020001,"Potion Pack"},
		{80020002,"Attack Gem Pack"},
		{80020003,"Defense Gem Pack"},
		{80020004,"Health Gem Pack"},
		{80020005,"Dodgeand Critical Gem Pack"}
	};

	/// <summary>
	/// Keys run 1 to 19 with 2 written last; initializer order does not affect lookups.
	/// </summary>
	public static Dictionary<int, string> AchievemrntDescribe = new Dictionary<int, string>{
		{1,"Level Reach."},

		{3,"Gain Coin"},
		
		{4,"Kill enemy"},
		
		{5,"Gain equipment"},
		
		{6,"Gem Fusion"},
		
		{7,"Gain gems count"},
		
		{8,"Gems Equip count"},
		
		{9,"Gems fusion count"},

		{10,"Shield defense success"},
		
		{11,"Sword defend success"},
		
		{12,"Avoid success"},

		{13,"Drunk potion"},

		{14,"Owned weapon"},

		{15,"Gain three stars!"},
		
		{16,"Finished all levels"},
		
		{17,"Finished all levels with three stars"},

		{18,"Finished reward level"},

		{19,"Must kill"},

		{2,"Finish battle level"}
	};

	/// <summary>
	/// Keys 3001 to 3018 give 18 talents, matching GlobalMacro.TalentSum and the 18 flags in
	/// GameRegionPos.TalentNeedReverse.
	/// </summary>
	public static Dictionary<int, string> TalentDescribeTitle = new Dictionary<int, string>{
		{3001,"Attack Reinforcement"},
		{3002,"Bleed"},
		{3003,"More Anger"},
		{3004,"More Thumps"},
		{3005,"Crit Reinforcement"},
		{3006,"Shield Charge"},
		{3007,"Defense Reinforcement"},
		{3008,"Health Reinforcement"},
		{3009,"Health Steal"},
		{3010,"Avoid Crit"},
		{3011,"Fearless"},
		{3012,"Shield Reinforcement"},
		{3013,"20% Extra Coins"},
		{3014,"More Exp"},
		{3015,"Advanced Poison"},
		{3016,"Victory Horn"},
		{3017,"50% Extra Coins"},
		{3018,"Demolition Gem"}
	};

	/// <summary>
	/// Body text per talent id, using the same keys as TalentDescribeTitle.
	/// </summary>
	public static Dictionary<int, string> TalentDescribe = new Dictionary<int, string>{
		{3001,"Enhance 10% Attack."},
		{3002,"Cause 10% Bleed Damage of Current Attack Occasionally."},
		{3003,"Use Super Hit More Quickly by 25%."},
		{3004,"Triger Thump More Often by 10%."},
		{3005,"Enhance 10% Probability of Crit ."},
		{3006,"Gain 4 Shield Points After 5 Combo Attacks."},
		{3007,"Enhance 50% Deffence."},
		{3008,"Enhance 10% Health Points."},
		{3009,"Heals You for 2% of attack damage dealt."},
		{3010,"Avoid Crit of Enemy Occasionally"},
		{3011,"Revive Once With 10% Health Points Immediately.(Only Happen Once Each Battle)"},
		{3012,"Each Shield Point can Block More Damage!"},
		{3013,"Gain 20% More Coins."},
		{3014,"Gain 20% More Experience."},
		{3015,"Enhance 20% Effect of All Potion."},
		{3016,"Recover 10% Health Points After Each Battle's End."},
		{3017,"Gain 50% More Coins."},
		{3018,"Remove Gems that You Have Equipped in Items for Free."}
	};

	/// <summary>
	/// Standalone list of 13 tips; adding or removing one changes no other table.
	/// </summary>
	public static string[] LoadingHints ={
		"Only 3 same size and type gems can be fused.",
		"Successfully parry, block and dodge can give you a chance to attack.",
		"Rare gems can be upgraded with 2 same type extream gems.",
		"Each equipment has 3 gem holes, but the last 2 holes need diamonds to unlock.",
		"You can remove the gem inlaied from the equipment by costing some money.",
		"Gem hole can be divided into 4 types, you can only inlay the same type gem into it.",
		"Cost 1 skill point to strengthen one of your attributes! And you will unlock a new skill by costing enough skill points.",
		"Completed 4 daily tasks can receive extra diamond reward.",
		"You have 4 chances to dodge in the beginning, each one can be charged in a period of time.",
		"If the shield points are out, then it won't protect you anymore.",
		"You can only parry the strike at the right time.",
		"Super hit can break enemy and give damage in any time.",
		"If the cooldown of reward level is over, you can challenge it again."
	};

	/// <summary>
	/// Titles for the shared dialog index; for example index 8 pairs "Battle Level" with "Do you
	/// want to battle now!" and an OK button, while index 11 asks to quit with Yes and No.
	/// </summary>
	public static string[] WindowTitle = {
		"Buy More Diamonds?",
		"Buy More Coins?",
		"Unlock The Slot?",
		"INFO",
		"INFO",
		"Unlock The Hole?",
		"Sell The Gem?",
		"INFO",
		"Battle Level",
		"Battle Level",
		"Battle Level",
		"Exit Game?",
		"INFO",
		"Buy The Pack?",
		"Unlock More Bag Space?",
		"Battle Level",
		"Remove the gem?",
		"Unlock to Purchase",
		"Retry Game?",
		"Reset Skills?"
	};

	public static string[] WindowInfo = {
		"Do you really want to buy Diamonds!",
		"Do you really want to buy Coins!",
		"Unlock an extra slot will cost some diamonds.",
		"Only three same shape and size gem can be fused!",
		"The rare Gems can upgrade only with two same shape Extreame Gems!",
		"Unlock an extra gem hole will cost some diamonds.",
		"Do you really want to sell this gem?",
		"You should complete above 4 tasks first!",
		"Do you want to battle now!",
		"You must finish previous levels first!",
		"The bonus level is on cooldown!",
		"Do you want to quit the game now?",
		"Sorry, the gem bag space is not enough, you should unlock or release space.",
		"You will obtain all items in this pack.",
		"Unlock more bag space will cost some coins or diamonds.",
		"You must finish previous chapter with more than 12 stars first!",
		"You still keep the gem after removing it. But remove it will cost some money.",
		"Remove level limitation, purchase this equipment directly.",
		"Do you want to retry the game now?",
		"Do you really want to RESET all skill points? It will cost some money."
	};

	/// <summary>
	/// At each index exactly one of WindowOk and WindowSelect is non-empty: OK-only dialogs hold
	/// string.Empty in the Yes/No arrays, and choice dialogs hold string.Empty here.
	/// </summary>
	public static string[] WindowOk = {
		string.Empty,
		string.Empty,
		string.Empty,
		"OK",
		"OK",
		string.Empty,
		string.Empty,
		"OK",
		"OK",
		"OK",
		"OK",
		string.Empty,
		"OK",
		string.Empty,
		string.Empty,
		"OK",
		string.Empty,
		string.Empty,
		string.Empty,
		string.Empty
	};

	public static string[] WindowSelect = {
		"Yes",
		"Yes",
		"Yes",
		string.Empty,
		string.Empty,
		"Yes",
		"Yes",
		string.Empty,
		string.Empty,
		string.Empty,
		string.Empty,
		"Yes",
		string.Empty,
		"Yes",
		"Yes",
		string.Empty,
		"Yes",
		"Yes",
		"Yes",
		"Yes"
	};


	/// <summary>
	/// Matches WindowSelect entry by entry, so every dialog with a Yes label also has a No label.
	/// </summary>
	public static string[] WindowCancel = {
		"No",
		"No",
		"No",
		string.Empty,
		string.Empty,
		"No",
		"No",
		string.Empty,
		string.Empty,
		string.Empty,
		string.Empty,
		"No",
		string.Empty,
		"No",
		"No",
		string.Empty,
		"No",
		"No",
		"No",
		"No"
	};
}
