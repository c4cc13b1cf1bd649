/// <summary>
/// Filter tabs of the equipment list. None is the "nothing chosen yet" value that Show resets to,
/// so the first tab chosen always rebuilds the list.
/// </summary>
public enum WeaponButtonKinds
{
	None,
	All,
	Owned,
	Shop
}
