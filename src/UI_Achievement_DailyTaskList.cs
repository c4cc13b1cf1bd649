using UnityEngine;

/// <summary>
/// Today's four daily tasks (GameDataSave.DialyTaskTodayIDs), one fixed row each. A task is done
/// when the counter of its taskType has reached its count.
/// </summary>
public class UI_Achievement_DailyTaskList : MonoBehaviour {
    public UI_Achievement_DailyTaskItem[] uiDailyTaskItems;    // 4 rows, one per task of today

    public void Show(UI_Achievement_DailyTask uiParent)
    {
        for (int i = 0; i < uiDailyTaskItems.Length; i++)
        {
            uiDailyTaskItems[i].Show(this, i);
        }
    }

    public void EnableButtons()
    {
        for (int i = 0; i < uiDailyTaskItems.Length; i++)
        {
            uiDailyTaskItems[i].EnableButtons();
        }
    }

    public void DisableButtons()
    {
        for (int i = 0; i < uiDailyTaskItems.Length; i++)
        {
            uiDailyTaskItems[i].DisableButtons();
        }
    }

    /// <summary>
    /// True while a finished task of today has its reward uncollected. Reads the saved data, so it
    /// answers before the page was ever shown.
    /// </summary>
    public bool CanCollectedReward()
    {
        GameDataSave.ReadDialyTaskTodayIDs();
        GameDataSave.ReadDialyTaskTodayRewards();
        for (int i = 0; i < GameDataSave.DialyTaskTodayIDs.Length; i++)
        {
            if (!GameDataSave.DialyTaskTodayRewards[i] && IsTaskFinished(i))
            {
                return true;
            }
        }
        return false;
    }

    public static bool IsTaskFinished(int index)
    {
        DailyTaskInfo info = GameDataSave.ReadDialyTaskInfo(GameDataSave.DialyTaskTodayIDs[index]);
        return ReadTaskCount(info.taskType) >= info.count;
    }

    /// <summary>
    /// Today's counter of the thing a task of this type counts; types with no daily counter read 0.
    /// </summary>
    public static int ReadTaskCount(AchievementType taskType)
    {
        switch (taskType)
        {
            case AchievementType.KillEnemyNumber:
                return GameDataSave.ReadDialyTaskKillEnemy();
            case AchievementType.EquipGemsNumber:
                return GameDataSave.ReadDialyTaskGemEquip();
            case AchievementType.FusionGemsCount:
                return GameDataSave.ReadDialyTaskGemFusion();
            case AchievementType.ShieldDefendSuccess:
                return GameDataSave.ReadDialyTaskShieldDefendSuccess();
            case AchievementType.SwordDefendSuccess:
                return GameDataSave.ReadDialyTaskSwordDefendSuccess();
            case AchievementType.AvoidSuccess:
                return GameDataSave.ReadDialyTaskAvoidSuccess();
            case AchievementType.DrunkOption:
                return GameDataSave.ReadDialyTaskDrunkPotion();
            case AchievementType.ObtainThreeStarsNumber:
                return GameDataSave.ReadDialyTaskGainThreeStar();
            case AchievementType.UseMustKillNumber:
                return GameDataSave.ReadDialyTaskMustKill();
            default:
                return 0;
        }
    }
}
