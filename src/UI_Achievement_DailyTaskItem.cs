using UnityEngine;

/// <summary>
/// One of today's daily tasks: its icon, name, progress "done/count" and reward. The collect
/// button shows only while the task is done and not yet collected; a collected task shows
/// objectCollected.
/// </summary>
public class UI_Achievement_DailyTaskItem : MonoBehaviour {
    [System.NonSerialized]
    public UI_Achievement_DailyTaskList uiDailyTaskList;
    [HideInInspector]
    public int index;                                   // today's task slot, 0 to 3

    public UIButton buttonCollected;

    public UISprite spriteIcon;
    public UILabel labelName;
    public UILabel labelProgress;
    public UISprite spriteGain;
    public UILabel labelGain;

    public GameObject objectCollected;

    [HideInInspector]
    public int ID;
    public DailyTaskInfo dailyTaskInfo;

    void Start()
    {
        UIEventListener.Get(buttonCollected.gameObject).onClick = ButtonOnClicked;
    }

    public void Show(UI_Achievement_DailyTaskList _uiList, int _index)
    {
        uiDailyTaskList = _uiList;
        index = _index;
        ID = GameDataSave.DialyTaskTodayIDs[index];
        dailyTaskInfo = GameDataSave.ReadDialyTaskInfo(ID);

        spriteIcon.spriteName = ResourceString.DailyTaskName[ID];
        labelName.text = dailyTaskInfo.name;
        labelProgress.text = Mathf.Min(UI_Achievement_DailyTaskList.ReadTaskCount(dailyTaskInfo.taskType), dailyTaskInfo.count).ToString() + "/" + dailyTaskInfo.count.ToString();
        spriteGain.spriteName = dailyTaskInfo.rewardType == PriceType.Diamond ? "Diamond" : "Coin";
        labelGain.text = dailyTaskInfo.reward.ToString() + " x";

        bool collected = GameDataSave.DialyTaskTodayRewards[index];
        bool finished = UI_Achievement_DailyTaskList.IsTaskFinished(index);
        objectCollected.SetActiveRecursively(collected);
        buttonCollected.gameObject.SetActiveRecursively(!collected && finished);
    }

    private void ButtonOnClicked(GameObject button)
    {
        if (buttonCollected.gameObject == button)
        {
            ClickedCollected();
        }
    }

    /// <summary>
    /// Pays the task's reward and marks it collected, only for a finished task not yet collected.
    /// </summary>
    public void ClickedCollected()
    {
        if (GameDataSave.DialyTaskTodayRewards[index] || !UI_Achievement_DailyTaskList.IsTaskFinished(index))
        {
            return;
        }
        AudioController.GetInstance().PlaySound(AudioName.SFX_task_rewardClaim);

        UI_Manage.GetInstance().uiCoinAndDiamond.AddMoney(dailyTaskInfo.rewardType, dailyTaskInfo.reward);
        UI_Manage.GetInstance().uiAchievementCreator.UpdateMoney();

        GameDataSave.DialyTaskTodayRewards[index] = true;
        GameDataSave.SaveDialyTaskTodayRewards();

        Show(uiDailyTaskList, index);
    }

    public void EnableButtons()
    {
        buttonCollected.isEnabled = true;
    }

    public void DisableButtons()
    {
        buttonCollected.isEnabled = false;
    }
}
