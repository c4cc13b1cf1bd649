/// <summary>
/// Buttons of the weapon info panel and gem bag, as reported to UI_WeaponInfo.ButtonOnClicked.
/// </summary>
public enum WeaponInfoButtons
{
	buttonEquip,
	buttonGemBag,
	buttonBack,
	buttonSell
}
