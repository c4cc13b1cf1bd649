/*
 * Turns tutorial hint graphics on and off; MustKillSomething is the only hint handled, and other
 * values change nothing.
 */
using UnityEngine;

public class UI_TutorialNormal : MonoBehaviour {

    public GameObject MustKillFinger;

    public void TurnOnTutorialHints(TutorialHints tutorialHints)
    {
        // Only the root is activated here, and turning a hint off leaves the root active.
        gameObject.active = true;
        switch (tutorialHints)
        {
            case TutorialHints.MustKillSomething:
                MustKillFinger.SetActiveRecursively(true);
                break;
            default:
                break;
        }
    }

    public void TurnOffTutorialHints(TutorialHints tutorialHints)
    {
        switch (tutorialHints)
        {
            case TutorialHints.MustKillSomething:
                MustKillFinger.SetActiveRecursively(false);
                break;
            default:
                break;
        }
    }
}
