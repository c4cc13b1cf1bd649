/*
 * Shows and hides an achievement panel, reading saved achievement data on show and passing button
 * toggling and the reward check on to the attached achievement list.
 */
using UnityEngine;

public class UI_Achievement_Achievement : MonoBehaviour
{
    public UI_Achievement uiAchievement;
 
    public UI_Achievement_AchievementList uiAchList;

    public
    void
    Show()
    {
        // Saved achievement data is read before the panel is activated and the list is shown.
        int size = GameDataSave.ReadAchievementNumber();
        GameDataSave.ReadAchievementIDs();
        GameDataSave.ReadAchievementRewarded();

        gameObject.SetActiveRecursively(true);
        uiAchList.Show(this);
    }

    public
    void
    Hide()
    {
        gameObject.SetActiveRecursively(false);
    }

    public
    void
    EnableButtons()
    {
        uiAchList.EnableButtons();
    }

    public
    void
    DisableButtons()
    {
        uiAchList.DisableButtons();
    }

    public
    bool
    CanCollectedReward()
    {
        // Passes the list's SortAchievementItems result straight through.
        return uiAchList.SortAchievementItems();
    }
}
