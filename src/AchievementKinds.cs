/// <summary>
/// The two pages of the achievement panel. None means no page chosen yet, so the next choice always
/// rebuilds its page.
/// </summary>
public enum AchievementKinds
{
    None,
    Achievement,
    DailyTask
}
