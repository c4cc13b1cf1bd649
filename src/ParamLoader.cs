/*
 * Tunable combat, movement, timing and economy values, all public static fields that other code
 * reads and may overwrite at run time.
 */
using UnityEngine;

public class ParamLoader{
	
	/// <summary>
	/// These four have no initializer, so they read 0 until something assigns them.
	/// </summary>
	public static float SwordDefendSuccessAttackPowerPro;
	public static float SwordDefendSuccessStalementPro;
	public static float ShieldDefendSuccessAttackPowerPro;
	public static float AvoidDefendSuccessAttackPowerPro;
	public static float arriveDisRadius = 0.2f;
	/// <summary>
	/// Computed once from arriveDisRadius during static initialization (0.2 × 0.2 = 0.04), which
	/// works because field initializers run in declaration order; setting arriveDisRadius later
	/// does not update this value.
	/// </summary>
	public static float arriveDisRadiusSqr = arriveDisRadius * arriveDisRadius;
	public static float GameUpdateTime = 0.02f;
		
	public static float SheildDefendTime = 0.5f;
	public static float AvoidHoldShortTime = 0.2f;
	public static float AvoidHoldLongTime = 2.0f;
	public static int AIAttackAniTypeNumber = 22;
	public static float AIBeAttackedWaitTime = 4.0f;
	public static float OutburstWaitTime = 3.0f;

	public static float MustKillRebackTime = 50.0f;
	public static float MustKillShieldDefendSuccessReback = 10.0f;
	public static float MustKillSwordDefendSuccessReback = 10.0f;
	public static float MustKillAttackReback = 1.0f;
	
	public static float ContinueJuedeTimeBetween = 1.5f;
	public static int MaxContinueAvoidNumber = 4;
	public static float AvoidRebackTime = 5.0f;
	
	public static float AttackFastAniSpeed = 1.5f;
	public static float AttackSlowAniSpeed = 1.2f;
	public static float AttackFastAniFinish = 0.6f;
	public static float AttackSlowAniFinish = 0.7f;

	public static int RevivalDiamondNumber = 2;

	public static float AITransitionRadio = 0.6f;
	
	/// <summary>
	/// A squared distance, equal to a range of 5.5 units.
	/// </summary>
	public static float CanHurtAIMaxDisSqr = 30.25f;

	public static int attackPerSkill = 5;
	public static int defensePerSkill = 5;
	public static int hpPerSkill = 75;


	/// <summary>
	/// Indexed together with GemFusingUnLockedCost; both hold three entries, one per
	/// GlobalMacro.MaxGemFusingLines, and the first line costs 0.
	/// </summary>
	public static PriceType[] GemFusingUnLockedType = {
		PriceType.Gold,
		PriceType.Gold,
		PriceType.Gold
	};

	public static int[] GemFusingUnLockedCost = {
		0,1000,1000
	};

	/// <summary>
	/// Parallel to GemBagUnLockedCost; five entries each, matching GlobalMacro.MaxGemBagUnLocked.
	/// </summary>
	public static PriceType[] GemBagUnLockedType = {
		PriceType.Gold,
		PriceType.Gold,
		PriceType.Gold,
		PriceType.Gold,
		PriceType.Gold
	};

	public static int[] GemBagUnLockedCost = {
		1000,1000,1000,1000,1000
	};

	/// <summary>
	/// Each cap is exactly 100 times its upgrade step below: 40000/400, 8000/80 and 10000/100.
	/// </summary>
	public static int MaxHp = 40000;
	public static int MaxDefense = 8000;
	public static int MaxAttack = 10000;

	public static int upgradeHp = 400;
	public static int upgradeDefense = 80;
	public static int upgradeAttack = 100;

	public static PriceType unequipGemPriceType = PriceType.Diamond;
	public static int unequipGemPriceNum = 5;
}
