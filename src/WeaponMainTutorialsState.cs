/// <summary>
/// Stages of the gem tutorial on the equipment screen, in order: SetNextStage adds one.
/// </summary>
public enum WeaponMainTutorialsState
{
	Null,
	ClickGemBags,
	EquipGems,
	Over
}
