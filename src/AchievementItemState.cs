/// <summary>
/// An achievement row: its current tier not reached yet, reached and waiting to be collected, or
/// every tier collected.
/// </summary>
public enum AchievementItemState
{
    CanNotReward,
    CanReward,
    RewardAll
}
