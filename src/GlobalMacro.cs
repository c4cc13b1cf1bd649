/*
 * Compile-time limits for weapons, talents, levels, gem bags, potions, tasks, achievements and
 * fusing lines, plus the colour a button takes in each state.
 */
using UnityEngine;

public class GlobalMacro {
	
	public const int MaxWeaponNumber = 30;

	public const int MaxTalentNumber = 30;

	public const int MaxBattleLevelNumber = 300;

	public const int MaxGemBagsNumber = 25;

	public const int MaxGemBagUnLocked = 5;

	public const int MaxPotionKinds = 5;

	public const int MaxDialyTaskKinds = 10;

	public const int MaxAchievementKinds = 30;

	public const int TalentSum = 18;

	public const int MaxGemFusingLines = 3;

	public const int MaxGiftPackBuyedNumber = 5;

	public static Color ButtonNormalColor = new Color(1f,1f,1f,1f);

	public static Color ButtonHoverColor = new Color(0.88f,0.78f,0.59f,1f);
	
	/// <summary>
	/// The three-argument Color constructor sets alpha to 1, so this matches the other button
	/// colours' alpha.
	/// </summary>
	public static Color ButtonPressedColor = new Color(0.71f,0.64f,0.47f);
	
	public static Color ButtonDisableColor = new Color(0.5f,0.5f,0.5f,1f);
}
