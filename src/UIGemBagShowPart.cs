/// <summary>
/// Parts of the gem bag panel that Show and Hide switch.
/// </summary>
public enum UIGemBagShowPart
{
	All,
	Just_GemBag,
	Just_GemInfo,
	Down_GemBag
}
