using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The achievement rows: one UIPrefab/AchievementItem per saved achievement slot
/// (GameDataSave.AchievementIDs, ReadAchievementNumber of them), laid out by uiGrid. Rows keep
/// their place; sorting gives the first rows the slots whose reward waits.
/// </summary>
public class UI_Achievement_AchievementList : MonoBehaviour {
    public UIGrid uiGrid;

    private List<UI_Achievement_AchievementItem> uiAchItems = new List<UI_Achievement_AchievementItem>();

    public void Show(UI_Achievement_Achievement uiParent)
    {
        SortAchievementItems();
    }

    /// <summary>
    /// Fills every row, then shows the rewardable slots first and the rest in slot order. Returns
    /// true when at least one reward waits.
    /// </summary>
    public bool SortAchievementItems()
    {
        int number = GameDataSave.ReadAchievementNumber();
        CreatItemObjects(number);

        List<int> rewardable = new List<int>();
        List<int> others = new List<int>();
        for (int i = 0; i < number; i++)
        {
            uiAchItems[i].Show(this, i);
            if (uiAchItems[i].CurrentState == AchievementItemState.CanReward)
            {
                rewardable.Add(i);
            }
            else
            {
                others.Add(i);
            }
        }

        bool canReward = rewardable.Count > 0;
        rewardable.AddRange(others);
        for (int i = 0; i < number; i++)
        {
            uiAchItems[i].Show(this, rewardable[i]);
        }
        uiGrid.Reposition();

        return canReward;
    }

    private void CreatItemObjects(int number)
    {
        Object prefab = Resources.Load(ResourceString.UIAchievementItemName);
        while (uiAchItems.Count < number)
        {
            GameObject go = Instantiate(prefab) as GameObject;
            // Parented under the grid so that UIGrid positions it.
            go.transform.parent = uiGrid.transform;
            uiAchItems.Add(go.GetComponent<UI_Achievement_AchievementItem>());
        }
    }

    public void EnableButtons()
    {
        for (int i = 0; i < uiAchItems.Count; i++)
        {
            uiAchItems[i].EnableButtons();
        }
    }

    public void DisableButtons()
    {
        for (int i = 0; i < uiAchItems.Count; i++)
        {
            uiAchItems[i].DisableButtons();
        }
    }
}
