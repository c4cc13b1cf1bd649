/*
 * Drives the achievement screen: an achievement tab and a daily-task tab switched by a kinds bar,
 * plus coin, diamond and close buttons. Show resets the tab to daily tasks, refreshes the money
 * labels, locks the buttons and plays the in-tweens; when tweenMiddle finishes, InFinsihed unlocks
 * the buttons. Coin, diamond, close and the Escape key all go through StoreButtonClicked into the
 * WaitingAniFinish coroutine. That coroutine either asks UI_Manage to show the store or plays the
 * out-tweens and asks for the main menu. The next tweenMiddle finish then calls Hide, and
 * enableFinishFunc tells the in-play and the out-play apart.
 */
using System.Collections;
using UnityEngine;

public class UI_Achievement : MonoInstance<UI_Achievement>, UIBase {

    //三个按键控制界面，因为不需要滚动所以直接控制
    public UI_Achievement_Achievement uiAchievement;
    public UI_Achievement_DailyTask uiDailyTask;
    public UI_Achievement_ButtonKinds uiButtonKinds;

    //动画控制
    public TweenTransform tweenTop;
    public TweenAlpha tweenMiddle;

    //主按键
    public UIButton buttonDiamond;
    public UIButton buttonCoins;
    public UIButton buttonClose;

    public UILabel labelCoins;
    public UILabel labelDiamond;


    //当前状态
    private AchievementKinds currentButtonKinds;
    /// <summary>
    /// The first Show forces the root scale to one; later shows leave the scale alone.
    /// </summary>
    private bool hasSetScale = false;
    /// <summary>
    /// Mirrors the lock set by EnableButtons and DisableButtons; Update reads it so Escape is
    /// ignored while the buttons are locked, for example during the in-animation.
    /// </summary>
    private bool buttonEnable = true;
    //动画系统
    private bool enableFinishFunc = true;

    void Start()
    {
        //绑定按键方法
        UIEventListener.Get(buttonDiamond.gameObject).onClick = ButtonOnClicked;
        UIEventListener.Get(buttonCoins.gameObject).onClick = ButtonOnClicked;
        UIEventListener.Get(buttonClose.gameObject).onClick = ButtonOnClicked;
        // EventDelegate.Set replaces anything already on tweenMiddle's finish list, so only
        // InFinsihed runs when the middle tween ends, after both the forward and the reverse play;
        // tweenTop's finish is not listened to.
        EventDelegate.Set(tweenMiddle.onFinished, InFinsihed);
    }

    void Update()
    {
        if (buttonEnable == false)
        {
            return;
        }

        // Escape takes the same path as the close button.
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            StoreButtonClicked(UICoinAndDiamondButton.BackClicked);
        }
    }

    public void Show()
    {
        //初始化
        if (hasSetScale == false)
        {
            transform.localScale = Vector3.one;
            hasSetScale = true;
        }

        //控制UIPlayer的状态
        UIGenneratePlayer.GetInstance().RotateEnable(false);


        // Clearing the tab to None first makes the SetShowKinds call below go through even if
        // daily tasks were already current, so the daily-task panel is shown again on every Show.
        currentButtonKinds = AchievementKinds.None;
        SetShowKinds(AchievementKinds.DailyTask);

        //显示钱币
        UpdateMoney();

        //关闭按键
        DisableButtons();

        //开始动画
        PlayInAnimation();
    }

    private void SetShowKinds(AchievementKinds buttonKind)
    {
        // Asking for the tab already shown does nothing, so repeated clicks on the same kind
        // button do not re-run Show on the sub-panel. A kind other than Achievement or DailyTask
        // is recorded but changes no panel.
        if (currentButtonKinds == buttonKind)
        {
            return;
        }
        else
        {
            currentButtonKinds = buttonKind;
        }

        switch (buttonKind)
        {
            case AchievementKinds.Achievement:              //成就
                gameObject.SetActiveRecursively(true);
                uiButtonKinds.SetCurrentShowStates(AchievementKinds.Achievement);
                uiAchievement.Show();
                uiDailyTask.Hide();
                break;
            case AchievementKinds.DailyTask:                //任务
                gameObject.SetActiveRecursively(true);
                uiButtonKinds.SetCurrentShowStates(AchievementKinds.DailyTask);
                uiAchievement.Hide();
                uiDailyTask.Show(this);
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// uicoinanddiamond按键状态
    /// </summary>
    /// <param name="whichClicked"></param>
    public void StoreButtonClicked(UICoinAndDiamondButton whichClicked)
    {
        // The feature view is hidden before any of the three actions.
        AndroidUnityInteract.hideFeatureView();
        switch (whichClicked)
        {
            case UICoinAndDiamondButton.BackClicked:
                // The string form of StartCoroutine passes the button as the coroutine's single
                // argument.
                StartCoroutine("WaitingAniFinish", AchievementButtons.Back);
                break;
            case UICoinAndDiamondButton.CoinClicked:
                StartCoroutine("WaitingAniFinish", AchievementButtons.Coin);
                break;
            case UICoinAndDiamondButton.DiamandClicked:
                StartCoroutine("WaitingAniFinish", AchievementButtons.Diamond);
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// 点击选择页面按最
    /// </summary>
    public void KindsButtonClicked(AchievementKinds buttonKind)
    {
        SetShowKinds(buttonKind);
    }

    /// <summary>
    /// Runs when tweenMiddle ends. After the in-play enableFinishFunc is true, so the buttons are
    /// unlocked and the middle feature view is shown; after the out-play it is false and the screen
    /// is hidden.
    /// </summary>
    public void InFinsihed()
    {
        if (enableFinishFunc)
        {
            EnableButtons();

            AndroidUnityInteract.showFeatureView(AndroidUnityInteract.FeatureViewPosType.MIDDLE);
        }
        else
        {
            Hide();
        }
    }

    //动画函数
    public void PlayInAnimation()
    {
        enableFinishFunc = true;
        tweenTop.enabled = true;
        // PlayForward followed by ResetToBeginning runs each tween from its start every time the
        // screen opens.
        tweenTop.PlayForward();
        tweenTop.ResetToBeginning();
        tweenMiddle.enabled = true;
        tweenMiddle.PlayForward();
        tweenMiddle.ResetToBeginning();
    }

    public void PlayOutAnimation()
    {
        // The player model is put back at its initial position before the tweens run in reverse.
        UIGenneratePlayer.GetInstance().SetInitPos();
        AndroidUnityInteract.hideFeatureView();

        enableFinishFunc = false;
        tweenTop.enabled = true;
        tweenTop.PlayReverse();
        tweenMiddle.enabled = true;
        tweenMiddle.PlayReverse();
    }


    //-------------------进入下个状态

    enum AchievementButtons
    {
        Back,
        Coin,
        Diamond
    }
    /// <summary>
    /// The buttons are locked before the switch. Coin and diamond set the static store fields so
    /// the store opens from this screen on the chosen currency, and this screen's buttons stay
    /// locked. Back plays the out-tweens, waits 0.1 seconds and then asks for the main menu; Hide
    /// itself waits for tweenMiddle to finish.
    /// </summary>
    IEnumerator WaitingAniFinish(AchievementButtons whichButton)
    {
        DisableButtons();
        switch (whichButton)
        {
            case AchievementButtons.Coin:
                DisableButtons();
                UI_Store.whichCall = WhichCallStore.Achievement;
                UI_Store.currentStoreShow = StoreShow.Coin;
                UI_Manage.GetInstance().HandleMessage(UI_Manage_Message.UMM_Store_Show);
                break;
            case AchievementButtons.Diamond:
                DisableButtons();
                UI_Store.whichCall = WhichCallStore.Achievement;
                UI_Store.currentStoreShow = StoreShow.Diamond;
                UI_Manage.GetInstance().HandleMessage(UI_Manage_Message.UMM_Store_Show);
                break;
            case AchievementButtons.Back:
                PlayOutAnimation();
                yield return new WaitForSeconds(0.1f);
                UI_Manage.GetInstance().HandleMessage(UI_Manage_Message.UMM_MainMenu_Show);
                break;
            default:
                PlayOutAnimation();
                break;
        }
    }

    /// <summary>
    /// 关闭ui显示
    /// </summary>
    public void Hide()
    {
        //控制UIPlayer的状态
        UIGenneratePlayer.GetInstance().RotateEnable(true);

        // Deactivates the whole screen hierarchy, so Update stops polling Escape until Show runs
        // again.
        gameObject.SetActiveRecursively(false);
    }

    public void UpdateMoney()
    {
        // Both totals are read from GameDataSave on each call.
        labelCoins.text = GameDataSave.ReadGoldNumber().ToString();
        labelDiamond.text = GameDataSave.ReadDiamondNumber().ToString();
    }

    private void ButtonOnClicked(GameObject button)
    {
        AudioController.GetInstance().PlaySound(AudioName.SFX_button_click);
        // The sender is matched against each button's object; the click sound plays even for an
        // unmatched sender.
        if (button == buttonCoins.gameObject)
        {
            StoreButtonClicked(UICoinAndDiamondButton.CoinClicked);
        }
        else if (button == buttonDiamond.gameObject)
        {
            StoreButtonClicked(UICoinAndDiamondButton.DiamandClicked);
        }
        else if (button == buttonClose.gameObject)
        {
            StoreButtonClicked(UICoinAndDiamondButton.BackClicked);
        }

    }

    //使能按钮
    public void EnableButtons()
    {
        // Unlocking reaches the three sub-panels as well as the three main buttons; DisableButtons
        // mirrors this step for step.
        buttonEnable = true;
        uiAchievement.EnableButtons();
        uiDailyTask.EnableButtons();
        uiButtonKinds.EnableButtons();

        buttonClose.isEnabled = true;
        buttonDiamond.isEnabled = true;
        buttonCoins.isEnabled = true;
    }

    public void DisableButtons()
    {
        buttonEnable = false;
        uiAchievement.DisableButtons();
        uiDailyTask.DisableButtons();
        uiButtonKinds.DisableButtons();

        buttonClose.isEnabled = false;
        buttonDiamond.isEnabled = false;
        buttonCoins.isEnabled = false;
    }

    public bool IsShowing()
    {
        return gameObject.active == true;
    }


    //返回是否有奖励
    public bool CanCollectedReward()
    {
        // True when either tab reports a reward waiting to be collected.
        return uiAchievement.CanCollectedReward() || uiDailyTask.CanCollectedReward();
    }
}
