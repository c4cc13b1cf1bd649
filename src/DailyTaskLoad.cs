using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Loads Configure/dailyTask and picks each day's four tasks. Row: ID, name, task type (the
/// AchievementType number whose counter it reads), count, reward price.
/// </summary>
public class DailyTaskLoad : InfoLoadBase
{
    const int TodayTaskNumber = 4;

    public static void LoadDailyTaskInfo()
    {
        List<string[]> rows = ReadTableRows(ResourceString.DailyTaskFileName);
        GameDataSave.DialyTaskInfoIDs.Clear();
        for (int i = 0; i < rows.Count; i++)
        {
            string[] info = rows[i];
            DailyTaskInfo task = new DailyTaskInfo();
            int indexStr = 0;
            task.ID = int.Parse(info[indexStr++]);
            task.name = info[indexStr++];
            task.taskType = (AchievementType)int.Parse(info[indexStr++]);
            task.count = int.Parse(info[indexStr++]);
            ParsePrice(info[indexStr++], ref task.rewardType, ref task.reward);
            GameDataSave.SaveDialyTaskInfo(task);
            GameDataSave.DialyTaskInfoIDs.Add(task.ID);
            GameDataSave.DialyTaskIDs[i] = task.ID;
        }
        GameDataSave.SaveDialyTaskNumber(rows.Count);
        GameDataSave.SaveDialyTaskIDs();
        GameDataSave.LoadDialyTaskInfoOver();
    }

    /// <summary>
    /// On the first start of a new (local) day, picks four different tasks, clears yesterday's
    /// counters and rewards and remembers the day; on the same day it does nothing.
    /// </summary>
    public static void GenerateDailyTask()
    {
        int today = AssistCal.GetCurrentDayTime();
        if (GameDataSave.ReadDialyTaskToday() == today)
        {
            return;
        }

        GameDataSave.ReadDialyTaskIDs();
        List<int> tasks = new List<int>();
        for (int i = 0; i < GameDataSave.ReadDialyTaskNumber(); i++)
        {
            tasks.Add(GameDataSave.DialyTaskIDs[i]);
        }
        GameDataSave.ReadDialyTaskTodayIDs();
        for (int i = 0; i < TodayTaskNumber; i++)
        {
            int index = Random.Range(0, tasks.Count);
            GameDataSave.DialyTaskTodayIDs[i] = tasks[index];
            tasks.RemoveAt(index);
        }
        GameDataSave.SaveDialyTaskTodayIDs();
        GameDataSave.ClearDialyTaskDatas();
        GameDataSave.SaveDialyTaskToday(today);
    }
}
