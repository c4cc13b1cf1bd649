/*
 * Shows and pays the extra diamond reward. Show reads the saved collected flag to choose between
 * the button and the collected marker. ClickedCollected does nothing once the reward is collected.
 * If a task is still open, it opens a one-button window and disables the achievement buttons until
 * ClickedConfirmButton turns them back on. Otherwise it pays rewardDiamond, saves the flag and
 * redraws. CanCollectedReward runs the same test without acting. Show has to run before any click,
 * because uiDailyTask is used there.
 */
using UnityEngine;

/// <summary>
/// The extra diamond reward for finishing all four of today's tasks (UIString.LoadingHints: 4
/// daily tasks give extra diamonds). Asked for early it says so in window 7; collected, it is
/// saved as DialyTaskCollectReward until the next day's tasks are drawn.
/// </summary>
public class UI_Achievement_DailyTaskComplete : MonoBehaviour {
    /// <summary>
    /// Only Show sets this field.
    /// </summary>
    [System.NonSerialized]
    public UI_Achievement_DailyTask uiDailyTask;

    public UIButton buttonCollected;
    public UILabel labelGain;
    public GameObject objectCollected;

    // No table holds this amount.
    public int rewardDiamond = 5;

    void Start()
    {
        UIEventListener.Get(buttonCollected.gameObject).onClick = ButtonOnClicked;
    }

    public void Show(UI_Achievement_DailyTask uiParent)
    {
        uiDailyTask = uiParent;
        // For example, 5 gives "5 x".
        labelGain.text = rewardDiamond.ToString() + " x";
        bool collected = GameDataSave.ReadDialyTaskCollectReward();
        buttonCollected.gameObject.SetActiveRecursively(!collected);
        objectCollected.SetActiveRecursively(collected);
    }

    private void ButtonOnClicked(GameObject button)
    {
        if (buttonCollected.gameObject == button)
        {
            ClickedCollected();
        }
    }

    public void ClickedCollected()
    {
        // This check stops a second click from paying the reward twice.
        if (GameDataSave.ReadDialyTaskCollectReward())
        {
            return;
        }
        if (!AllTasksFinished())
        {
            WindowConfirmationPara para = new WindowConfirmationPara();
            para.titleIndex = 7;
            para.infoIndex = 7;
            para.buttonOkIndex = 7;
            para.ButtonListener = ClickedConfirmButton;
            uiDailyTask.uiAchievement.DisableButtons();
            UI_Manage.GetInstance().uiWindowConfirm.Show(WindowConfirmationShowType.OneButtons, para);
            return;
        }
        AudioController.GetInstance().PlaySound(AudioName.SFX_task_rewardClaim);
        UI_Manage.GetInstance().uiCoinAndDiamond.AddMoney(PriceType.Diamond, rewardDiamond);
        UI_Manage.GetInstance().uiAchievementCreator.UpdateMoney();
        // The flag is saved after the money is added. Show then hides the button and shows the
        // collected marker.
        GameDataSave.SaveDialyTaskCollectReward(true);
        Show(uiDailyTask);
    }

    public void ClickedConfirmButton(WindowConfirmationButtons button)
    {
        uiDailyTask.uiAchievement.EnableButtons();
    }

    public void EnableButtons()
    {
        buttonCollected.isEnabled = true;
    }

    public void DisableButtons()
    {
        buttonCollected.isEnabled = false;
    }

    public bool CanCollectedReward()
    {
        return !GameDataSave.ReadDialyTaskCollectReward() && AllTasksFinished();
    }

    private bool AllTasksFinished()
    {
        GameDataSave.ReadDialyTaskTodayIDs();
        // Every index of today's task array is checked, and an empty array counts as all finished.
        for (int i = 0; i < GameDataSave.DialyTaskTodayIDs.Length; i++)
        {
            if (!UI_Achievement_DailyTaskList.IsTaskFinished(i))
            {
                return false;
            }
        }
        return true;
    }
}
