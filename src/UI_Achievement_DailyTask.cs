using UnityEngine;

public class UI_Achievement_DailyTask : MonoBehaviour {
    [HideInInspector]
    public UI_Achievement uiAchievement;

    public UI_Achievement_DailyTaskList uiAchList;
    public UI_Achievement_DailyTaskComplete uiAchComplete;

    /// <summary>
    /// Stores the parent, runs both GameDataSave reads, then activates this object and all its
    /// children before calling Show on the list and complete panels, passing this object to each.
    /// </summary>
    public void Show(UI_Achievement uiparent) {
        uiAchievement = uiparent;

        GameDataSave.ReadDialyTaskTodayIDs();
        GameDataSave.ReadDialyTaskTodayRewards();

        gameObject.SetActiveRecursively(true);

        uiAchList.Show(this);
        uiAchComplete.Show(this);
    }

    public void Hide() {
        gameObject.SetActiveRecursively(false);
    }

    /// <summary>
    /// Forwards to both child panels so they switch together.
    /// </summary>
    public void EnableButtons() {
        uiAchList.EnableButtons();
        uiAchComplete.EnableButtons();
    }

    public void DisableButtons() {
        uiAchList.DisableButtons();
        uiAchComplete.DisableButtons();
    }

    /// <summary>
    /// Returns true when either child panel reports a collectable reward.
    /// </summary>
    public bool CanCollectedReward() {
        return uiAchList.CanCollectedReward() || uiAchComplete.CanCollectedReward();
    }
}
