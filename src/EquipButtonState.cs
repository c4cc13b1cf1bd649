/// <summary>
/// What the equip button of the info panel does. Null (no button) is the value before any
/// SetButtonState.
/// </summary>
public enum EquipButtonState
{
	Null,
	Equiped,
	NotEquiped,
	ShouldBuy,
	LevelNotReach
}
