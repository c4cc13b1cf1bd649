// Stand-in for FingerGestures: the swipe direction enum and the drag-vector-to-direction helper.
using UnityEngine;

/// <summary>
/// The gesture library's entry class; only the swipe direction and its classifier are used.
/// </summary>
public class FingerGestures
{
	/// <summary>
	/// Every name src uses. The project reads one direction under several vocabularies, so the
	/// names of one direction share one value (no switch in src lists two of them): the recogniser
	/// reports the eight plain names, and the *_Attack names follow the sword path that
	/// MyPlayerBase.GetSwipeAnimation plays for them (BendUp_Attack plays Attack_Small_Right_b,
	/// the stroke from the lower right, so it is the up-left swipe). Stab is the middle tap and
	/// shares its value with Complex, whose hit effect is the stab one.
	/// </summary>
	public enum SwipeDirection
	{
		None = 0,

		Right = 1,
		Right_Attack = Right,

		Left = 2,
		LEFT = Left,
		Left_Attack = Left,

		Up = 3,
		UP = Up,
		Top = Up,
		Up_Attack = Up,

		Down = 4,
		DOWN = Down,
		Down_Attack = Down,

		UpLeft = 5,
		UPLEFT = UpLeft,
		LeftTop = UpLeft,
		UpperLeftDiagonal = UpLeft,
		BendUp_Attack = UpLeft,

		UpRight = 6,
		UPRIGHT = UpRight,
		RightTop = UpRight,
		UpperRightDiagonal = UpRight,
		BendDown_Attack = UpRight,

		DownLeft = 7,
		DOWNLEFT = DownLeft,
		LeftDown = DownLeft,
		LowerLeftDiagonal = DownLeft,
		BendLeft_Attack = DownLeft,

		DownRight = 8,
		DOWNRIGHT = DownRight,
		RightDown = DownRight,
		LowerRightDiagonal = DownRight,
		BendRight_Attack = DownRight,

		Stab = 9,
		Complex = Stab,

		All = 10,
	}

	/// <summary>
	/// The eight directions counterclockwise from Right, one per 45° sector.
	/// </summary>
	static readonly SwipeDirection[] sectors = {
		SwipeDirection.Right, SwipeDirection.UpRight, SwipeDirection.Up, SwipeDirection.UpLeft,
		SwipeDirection.Left, SwipeDirection.DownLeft, SwipeDirection.Down, SwipeDirection.DownRight,
	};

	/// <summary>
	/// Direction of a screen-space drag (y up). tolerance is the fraction of the half sector
	/// (22.5°) around each direction's axis that still counts: 1 accepts every angle, smaller
	/// values give None between the axes. A zero vector gives None.
	/// </summary>
	public static SwipeDirection GetSwipeDirection(Vector2 dir, float tolerance)
	{
		if (dir.x == 0f && dir.y == 0f)
			return SwipeDirection.None;
		float angle = Mathf.Atan2(dir.y, dir.x) * Mathf.Rad2Deg;
		if (angle < 0f)
			angle += 360f;
		int sector = Mathf.RoundToInt(angle / 45f);
		if (Mathf.Abs(angle - sector * 45f) > 22.5f * tolerance)
			return SwipeDirection.None;
		return sectors[sector % 8];
	}
}
