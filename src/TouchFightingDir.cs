/// <summary>
/// The outburst prompt that asks for a tap on the middle circle instead of a swipe. It is compared
/// with swipe directions, and a middle prompt strikes with the stab clip, so it is Stab.
/// </summary>
public static class TouchFightingDir
{
	public const FingerGestures.SwipeDirection middle = FingerGestures.SwipeDirection.Stab;
}
