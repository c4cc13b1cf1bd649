/// <summary>
/// Layout of the weapon info panel. The first value is the default, so Disappear must not come
/// first: a never-faded panel would otherwise count as faded out.
/// </summary>
public enum WeaponInfoShowState
{
	Hide_NoWeapon,
	Move_Left,
	Move_right,
	Disappear,
	Appear
}
