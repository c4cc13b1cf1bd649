/*
 * Fixed world positions, Euler rotations and direction vectors for staging a duel: where player
 * and AI start walking and stand to fight, where the camera sits in each phase, plus per-talent
 * flags and level-map points. Every field is public static and mutable, so a write anywhere
 * changes it for all later readers.
 */
using UnityEngine;

public class GameRegionPos {
	/*   strike effect dir    */
	public static Vector3 SwordEffect2UpDir = new Vector3(0.09598523F, 3.33656F, -5.82233F);
	public static Vector3 SwordEffect2DownDir = new Vector3(0.09598523F, 1.968358F, -5.82233F);
	public static Vector3 SwordEffect2LeftDir = new Vector3(0.5373197F, 2.929669F, -5.823011F);
	public static Vector3 SwordEffect2RightDir = new Vector3(-0.4421767F, 2.929669F, -5.823011F);
	
	public static Vector3 PlayerWalkStartPos = new Vector3(0.0F, 0.0F, 1.0F);
	/// <summary>
	/// With Unity's convention that yaw 0 faces +z, the player at z -3.5 turned 180 and the AI at z
	/// -7.773954 turned 0 face each other about 4.27 units apart.
	/// </summary>
	public static Vector3 PlayerFightingPos = new Vector3(0.0F, 0.0F, -3.5F);
	public static Vector3 PlayerFightingRot = new Vector3(0.0F, 180.0F, 0.0F);
	
	public static Vector3 AIWalkStartPos = new Vector3(0.0F, 0.0F, -11.0F);
	public static Vector3 AIFightingPos = new Vector3(-0.0F, 0.0F, -7.773954F);
	public static Vector3 AIFightingRot = new Vector3(0.0F, 0.0F, 0.0F);
	
	//------------colosseo--------------

	public static Vector3 cameraColosseoFightingPos = new Vector3(-1.6207F, 3.069947F, -0.25545F);
	public static Vector3 cameraColosseoFightingAngle = new Vector3(359.4694F, 164.1403F, 353.0296F);

	public static Vector3 cameraTransitionPos = new Vector3(4.965F, 3.11F, -2.3F);
	public static Vector3 cameraTransitionRot = new Vector3(4.2F, 238.16F, 353.0288F);
	public static Vector3 cameraBattleReadyPos = new Vector3(-7.156291F, 2.805232F, -5.666441F);
	public static Vector3 cameraBattleReadyRot = new Vector3(0.0F, 87.84224F, 0);

	/// <summary>
	/// Eighteen flags, matching GlobalMacro.TalentSum; only the fifth and sixth of each group of
	/// six are true.
	/// </summary>
	public static bool[] TalentNeedReverse = {
		false, false, false, false, true, true,
		false, false, false, false, true, true,
		false, false, false, false, true, true
	};

	public static Vector3[] BattleLevelMapPos = {
		new Vector3(-237.7985F, 100.002F, 0.0F),
		new Vector3(-171.1430F, 81.78018F, 0.0F),
		new Vector3(-237.815F, 26.44287F, 0.0F),
		new Vector3(-154.5965F, 3.67689F, 0.0F),
		new Vector3(-231.7682F, -46.86611F, 0.0F),
		new Vector3(-154.0404F, -75.19216F, 0.0F),
		new Vector3(-212.3587F, -124.3328F, 0.0F)
	};
}
