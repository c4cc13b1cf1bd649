/// <summary>
/// Tutorial pointers of UI_TutorialNormal. CanTouchMustKill is the must-kill finger that
/// UI_TutorialNormal shows under the name MustKillSomething.
/// </summary>
public enum TutorialHints
{
    MustKillSomething,
    CanTouchMustKill = MustKillSomething
}
