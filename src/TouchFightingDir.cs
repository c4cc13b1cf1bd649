/// <summary>
/// The outburst prompt directions beyond the swipes: middle is the tap on the middle circle,
/// which plays the stab.
/// </summary>
public static class TouchFightingDir
{
    public const FingerGestures.SwipeDirection middle = FingerGestures.SwipeDirection.Stab;
}
