using UnityEngine;

/// <summary>
/// The two tabs of the achievement panel. Each tab has a normal button (1) and a chosen look (2);
/// a click on either asks the panel for that page.
/// </summary>
public class UI_Achievement_ButtonKinds : MonoBehaviour {
    public UI_Achievement uiAchievement;

    public UIButton buttonAchievement1;
    public UIButton buttonAchievement2;
    public UIButton buttonDailyTask1;
    public UIButton buttonDailyTask2;

    void Start()
    {
        UIEventListener.Get(buttonAchievement1.gameObject).onClick = ButtonOnClicked;
        UIEventListener.Get(buttonAchievement2.gameObject).onClick = ButtonOnClicked;
        UIEventListener.Get(buttonDailyTask1.gameObject).onClick = ButtonOnClicked;
        UIEventListener.Get(buttonDailyTask2.gameObject).onClick = ButtonOnClicked;
    }

    private void ButtonOnClicked(GameObject button)
    {
        AudioController.GetInstance().PlaySound(AudioName.SFX_button_click);
        if (button == buttonAchievement1.gameObject || button == buttonAchievement2.gameObject)
        {
            uiAchievement.KindsButtonClicked(AchievementKinds.Achievement);
        }
        else if (button == buttonDailyTask1.gameObject || button == buttonDailyTask2.gameObject)
        {
            uiAchievement.KindsButtonClicked(AchievementKinds.DailyTask);
        }
    }

    public void EnableButtons()
    {
        buttonAchievement1.isEnabled = true;
        buttonAchievement2.isEnabled = true;
        buttonDailyTask1.isEnabled = true;
        buttonDailyTask2.isEnabled = true;
    }

    public void DisableButtons()
    {
        buttonAchievement1.isEnabled = false;
        buttonAchievement2.isEnabled = false;
        buttonDailyTask1.isEnabled = false;
        buttonDailyTask2.isEnabled = false;
    }

    /// <summary>
    /// The chosen tab shows its second look, the other tab its first. Other kinds leave the tabs
    /// as they are.
    /// </summary>
    public void SetCurrentShowStates(AchievementKinds _currentKind)
    {
        switch (_currentKind)
        {
            case AchievementKinds.Achievement:
                buttonAchievement1.gameObject.SetActiveRecursively(false);
                buttonAchievement2.gameObject.SetActiveRecursively(true);
                buttonDailyTask1.gameObject.SetActiveRecursively(true);
                buttonDailyTask2.gameObject.SetActiveRecursively(false);
                break;
            case AchievementKinds.DailyTask:
                buttonAchievement1.gameObject.SetActiveRecursively(true);
                buttonAchievement2.gameObject.SetActiveRecursively(false);
                buttonDailyTask1.gameObject.SetActiveRecursively(false);
                buttonDailyTask2.gameObject.SetActiveRecursively(true);
                break;
        }
    }
}
