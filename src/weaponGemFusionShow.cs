/// <summary>
/// Global enum of gem fusion display modes, where Nothing is 0, the default.
/// </summary>
public enum weaponGemFusionShow
{
	Nothing,
	FusionButton,
	singleFusion,
	FusionFusing,
}
