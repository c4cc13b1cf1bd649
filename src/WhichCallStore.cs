/// <summary>
/// Enumerates nine distinct caller contexts as plain named values, with no behavior.
/// </summary>
public enum WhichCallStore
{
    FightingLevels,
    FightingReady,
    Role,
    FightingLose,
    FightingWin,
    WeaponMain,
    Achievement,
    SevenDay,
    LimitedTimeBuy
}
