/*
 * Tracks tutorial progress in static state. Start enables tutorial mode only when the saved battle
 * level ID equals one fixed ID, and resets to the first stage. SetNextStage steps to the next enum
 * value and stops at Over, which re-enables all fighting buttons.
 */
using UnityEngine;

public class TutorialStageControl : MonoBehaviour
{
    static bool isTutorialing = false;
    static TutorialStage currentStage;

    void Start()
    {
        isTutorialing = GameDataSave.ReadCurrentBattleLevelID() == 50101001;
        SetCurrentStage(TutorialStage.Stage1_GenerateCombineAttack);
    }
    public static void SetCurrentStage(TutorialStage tutorialStage)
    {
        currentStage = tutorialStage;
        if (currentStage == TutorialStage.Over)
        {
            UI_Manage.GetInstance().uiFightingCreator.SetCurrentEnableButtonTutorial(CenterOnButton.All_Recover);
        }
    }

    public static void SetNextStage()
    {
        if (currentStage == TutorialStage.Over)
        {
            return;
        }
        SetCurrentStage(currentStage + 1);
    }

    public static TutorialStage GetCurrentStage()
    {
        return currentStage;
    }

    public static bool IsTutorial()
    {
        return isTutorialing;
    }

    public static bool TutorialFinished()
    {
        return currentStage == TutorialStage.Over;
    }

    /// <summary>
    /// Reports the current stage to analytics as its integer enum value.
    /// </summary>
    public static void SetFlurry()
    {
        AndroidUnityInteract.FlurryTouched(AndroidUnityInteract.FlurryType.Step, ((int)currentStage));
    }
}
