/// <summary>
/// State of a level card. Locked comes first, so a card that was never updated refuses a click.
/// </summary>
public enum FightintgLevelState
{
	Locked,
	UnlockCanPlay,
	UnlockWaitTime
}
