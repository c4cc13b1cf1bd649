/// <summary>
/// Kind of blow the controlled player deals; MyPlayerBase.GetMyHurtBlood picks the damage by it.
/// </summary>
public enum MyHurtType
{
	NormalHurt,
	ScrapHurt,
	MustKillHurt,
	ThreeContinuousHurt,
	OutburstHurt,
}
