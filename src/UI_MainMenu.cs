/*
 * Runs the main menu screen. Start wires every button to one click handler and one press handler,
 * and notes when the Android launch wait began. Show resets the background, the money bar, the
 * red-dot hints and the limited-time offer, then locks input and plays the fade-in tween; that
 * tween's finish callback unlocks input again. Update holds everything until the launch wait ends,
 * gives way to the full-screen ad, ticks the offer countdown every half second and opens the exit
 * dialog on Escape. A button click locks input, plays the fade-out and starts a coroutine that
 * sends the matching UI_Manage message after a short delay and then hides this menu.
 */
using UnityEngine;
using System.Collections;

/// <summary>
/// Reached as a singleton through MonoInstance; UI_MainMenu_Creator assigns that instance from an
/// existing child or from a prefab.
/// </summary>
public class UI_MainMenu : MonoInstance<UI_MainMenu>, UIBase
{
    public UI_MainMenu_ExitGame uiExitGame;			// 正常退出界面

    public UIButton buttonAchievement;			// 成就按钮
    public UIButton buttonFighting;				// 关卡按钮
    public UIButton buttonRole;					// 角色按钮
    public UIButton buttonWeapon;				// 武器按钮
    public UIButton buttonSetting;				// 设置按钮
    public UIButton buttonMoreGame;				// 更多游戏按钮
    public UIButton buttonSevenDay;				// 七日签到按钮
    public UIButton buttonBundles;				// 礼包页按钮
    public UIButton buttonLimitedTimeBuy;		// 限时购买按钮

    public TweenAlpha tweenTop;         		// 上面的淡入淡出物体

    public UILabel labelTimeBuy;				// 限时购买时间标签

    public GameObject objectTutorial;			// 开始界面的新手引导

    public GameObject AchievementPoint;			// 成就界面的带点
    public GameObject MoreGamePoint;			// 更多游戏的带点
    public GameObject RolePoint;				// 角色界面的带点

    /// <summary>
    /// Passed as the single coroutine argument to WaitingAniFinish, where it picks the delay and
    /// the UI_Manage message. More Games has no entry because its click is handled directly.
    /// </summary>
    private enum ButtonType												// 按钮类型
    {
        Achievement = 0,												// 成就
        Fighting = 1,													// 关卡
        Role = 2,														// 角色
        Weapon = 3,														// 武器
        Setting = 4,													// 设置
        Bundles = 5,                                                    // 礼包页
        LimityedTimeBuy = 6,                                            // 限时购买
        SevenDay = 7,													// 七日签到
    }

    private enum ShowingWindow												// 正在显示的界面
    {
        Normal = 0,														// 正常
        Exit = 1,														// 退出
    }
    /// <summary>
    /// Never assigned in this class, so it stays Normal and Escape opens the exit dialog whenever
    /// input is enabled.
    /// </summary>
    private ShowingWindow currentWindow;

    /// <summary>
    /// Real time since startup, so the launch wait is measured independently of Time.timeScale.
    /// </summary>
    private float StartTime;                                                // 开始播放开始动画时间

    private bool hasSetScale;												// 是否设置了Scale

    /// <summary>
    /// The same tween fires onFinished in both directions. This is true after PlayInAnimation and
    /// false after PlayOutAnimation, so only the forward finish unlocks the buttons.
    /// </summary>
    private bool enableFinishFunc;                                          // 是否触发In结束动作

    /// <summary>
    /// While false, Update returns before the daily bonus check and before the Escape handling.
    /// </summary>
    private bool buttonEnable = true;										// 用于表示按钮是否可点击

    private bool shouldUpdateTime;                                          // 是否需要更新时间
    /// <summary>
    /// Seconds, as returned by AssistCal.GetCurrenySeconds. It marks the start of the current offer
    /// cycle.
    /// </summary>
    private long lastShowTime;                                              // 上次显示时间
    /// <summary>
    /// Offer length in seconds, read from the save. UpdateTime counts down from it, measured from
    /// lastShowTime.
    /// </summary>
    private long continueTime;                                              // 持续时间

    /// <summary>
    /// Re-armed with a 0.5 second period each time it ends, so the countdown label refreshes about
    /// twice a second.
    /// </summary>
    private FlexibleRealTimeRegulator timeRegulator = new FlexibleRealTimeRegulator();

    /// <summary>
    /// Static, so it survives the menu being hidden and shown again. JudgeShouldShowDailyBonus
    /// clears it, and the seven-day window does not open by itself again while it stays false.
    /// </summary>
    public static bool isFirstTimeStartGame = true;

    void Start()
    {
        // 玩家显示
        UIGenneratePlayer.GetInstance().Show();
        // onFinished fires after both PlayForward and PlayReverse; InFinished uses
        // enableFinishFunc to tell them apart.
        EventDelegate.Add(tweenTop.onFinished, InFinished);

        // 按钮的点击函数设置
        UIEventListener.Get(buttonAchievement.gameObject).onClick = ButtonOnClicked;
        UIEventListener.Get(buttonFighting.gameObject).onClick = ButtonOnClicked;
        UIEventListener.Get(buttonRole.gameObject).onClick = ButtonOnClicked;
        UIEventListener.Get(buttonWeapon.gameObject).onClick = ButtonOnClicked;
        UIEventListener.Get(buttonSetting.gameObject).onClick = ButtonOnClicked;
        UIEventListener.Get(buttonMoreGame.gameObject).onClick = ButtonOnClicked;
        UIEventListener.Get(buttonBundles.gameObject).onClick = ButtonOnClicked;
        UIEventListener.Get(buttonLimitedTimeBuy.gameObject).onClick = ButtonOnClicked;
        UIEventListener.Get(buttonSevenDay.gameObject).onClick = ButtonOnClicked;

        UIEventListener.Get(buttonAchievement.gameObject).onPress = ButtonOnPress;
        UIEventListener.Get(buttonFighting.gameObject).onPress = ButtonOnPress;
        UIEventListener.Get(buttonRole.gameObject).onPress = ButtonOnPress;
        UIEventListener.Get(buttonWeapon.gameObject).onPress = ButtonOnPress;
        UIEventListener.Get(buttonSetting.gameObject).onPress = ButtonOnPress;
        UIEventListener.Get(buttonMoreGame.gameObject).onPress = ButtonOnPress;
        UIEventListener.Get(buttonBundles.gameObject).onPress = ButtonOnPress;
        UIEventListener.Get(buttonSevenDay.gameObject).onPress = ButtonOnPress;
        UIEventListener.Get(buttonLimitedTimeBuy.gameObject).onPress = ButtonOnPress;

        if (AndroidUnityInteract.isWaittingLaunch)
        {
            // This is the part of the fake loading time not yet used since startup. With 3 seconds
            // of fake loading and 1.2 already run, 1.8 seconds remain; a negative result lets
            // Update end the wait on its first frame.
            AndroidUnityInteract.launchWaitTime = AndroidUnityInteract.FAKE_LOADING_TIME - AndroidUnityInteract.GetCurrentRunTime();
            StartTime = Time.realtimeSinceStartup;

            // 发送消息，让icon隐去
            AndroidUnityInteract.showFullScreenSmall();

            // The flag stays set so Update ends the launch wait once launchWaitTime has passed.
        }

		// 统计首次游戏进入非战斗场景次数
		if(!GameDataSave.ReadFlurryFirstLoadingEnd())
		{
			// The flag is saved before the analytics call, so the first-ending event is sent only
			// while the saved flag reads false.
			GameDataSave.SaveFlurryFirstLoadingEnd(true);
			AndroidUnityInteract.FlurryTouched(AndroidUnityInteract.FlurryType.FirstEnding,1);
		}
    }

    void Update()
    {
        // Once the launch wait has passed: hide fake loading, show the small full-screen ad and
        // unlock the buttons that InFinished skipped while the flag was set.
        if (AndroidUnityInteract.isWaittingLaunch)
        {
            // Returning here also blocks Escape, the countdown and the daily bonus check until the
            // wait ends.
            if (Time.realtimeSinceStartup - StartTime < AndroidUnityInteract.launchWaitTime)
            {
                return;
            }
            AndroidUnityInteract.disableFakeLoading();
            AndroidUnityInteract.showFullScreenSmall();
            // If the fade-in finished during the wait, InFinished skipped EnableButtons, so this
            // is where the buttons are unlocked.
            AndroidUnityInteract.isWaittingLaunch = false;

            EnableButtons();
            return;
        }
        // While the ad is up, Escape only closes it and every other part of Update is skipped,
        // including the countdown.
        if (AndroidUnityInteract.isFullScreenSmallShowing())
        {
            if (Input.GetKeyDown(KeyCode.Escape))
            {
                AndroidUnityInteract.hideFullScreenSmall();
            }
            return;
        }

        // shouldUpdateTime is set only by SetCurrentLimitedTimeBuy when an offer is live;
        // DisableLimitedBuyTime clears it when the countdown reaches zero.
        if (shouldUpdateTime && timeRegulator.IsTimeEnd())
        {
            timeRegulator.ResetPeriodTime(0.5f);
            UpdateTime();
        }

        if (!buttonEnable)							// 所有按钮暂时不能点, 动画正在播放
            return;

        // The return value is ignored. When the window opens, the method has already locked the
        // buttons, so the next frame stops at the buttonEnable check.
        JudgeShouldShowDailyBonus();							 	// 判断是否需要显示七日奖励

        if (Input.GetKeyDown(KeyCode.Escape))
        {
            switch (currentWindow)
            {
                case ShowingWindow.Normal:
                    // The exit dialog's Close and More Games buttons call EnableButtons on this
                    // menu to give input back.
                    DisableButtons();
                    uiExitGame.Show();
                    break;
            }

        }
    }

    /// <summary>
    /// DisableButtons must run before PlayInAnimation, so input stays locked until the fade-in's
    /// onFinished reaches InFinished.
    /// </summary>
    public void Show()
    {
        // The scale is forced to one only on the first Show; later scale changes are kept.
        if (!hasSetScale)
        {
            transform.localScale = Vector3.one;
            hasSetScale = true;
        }
        // Recursive activation also brings back the offer button and label that
        // DisableLimitedBuyTime hid. SetCurrentLimitedTimeBuy below then decides again whether to
        // hide them.
        gameObject.SetActiveRecursively(true);

        objectTutorial.SetActiveRecursively(false);
        if (UI_Manage.GetInstance().uiBackgroud.IsShowing())
        {
            UI_Manage.GetInstance().uiBackgroud.PlayDisappearAni();
        }
        else
        {
            UI_Manage.GetInstance().uiBackgroud.ShowBackground(false, false);
        }

        UIGenneratePlayer.GetInstance().Show();
        // The menu has no money labels of its own; the shared bar shows them, without its back button.
        UI_Manage.GetInstance().uiCoinAndDiamond.Show(false, CoinsShowPart.CoinAndDiamond);
        SetCurrentLimitedTimeBuy();

        // Hidden on each Show, so returning from another screen never leaves the exit dialog open.
        uiExitGame.Hide();

        JudgeAchievementPoint();
        JudgeMoreGamePoint();
        JudgeRolePoint();
        DisableButtons();
        PlayInAnimation();
    }

    public void Hide()
    {
        UI_Manage.GetInstance().uiCoinAndDiamond.Hide(false);
        gameObject.SetActiveRecursively(false);
    }

    public void EnableButtons() 																// 激活所有按钮
    {
        // Also turns the player display's rotation back on; DisableButtons turns it off.
        UIGenneratePlayer.GetInstance().RotateEnable(true);
        buttonEnable = true;
        buttonSetting.isEnabled = true;
        buttonMoreGame.isEnabled = true;
        buttonAchievement.isEnabled = true;
        buttonFighting.isEnabled = true;
        buttonRole.isEnabled = true;
        buttonWeapon.isEnabled = true;
        buttonBundles.isEnabled = true;
        buttonSevenDay.isEnabled = true;
        buttonLimitedTimeBuy.isEnabled = true;
    }

    public void DisableButtons() 																// 禁用所有按钮
    {
        UIGenneratePlayer.GetInstance().RotateEnable(false);
        buttonEnable = false;
        buttonSetting.isEnabled = false;
        buttonMoreGame.isEnabled = false;
        buttonAchievement.isEnabled = false;
        buttonFighting.isEnabled = false;
        buttonRole.isEnabled = false;
        buttonWeapon.isEnabled = false;
        buttonBundles.isEnabled = false;
        buttonSevenDay.isEnabled = false;
        buttonLimitedTimeBuy.isEnabled = false;
    }

    public bool IsShowing()
    {
        bool flag = true;
        // Compares the GameObject's own active flag with true.
        return gameObject.active == flag;
    }

    /// <summary>
    /// Every button except More Games goes through WaitingAniFinish. More Games opens the Android
    /// more-games view directly and leaves the menu and its buttons as they are.
    /// </summary>
    private void ButtonOnClicked(GameObject button)
    {
        AudioController.GetInstance().PlaySound(AudioName.SFX_button_click);

        if (button == buttonAchievement.gameObject)
        {
            StartCoroutine("WaitingAniFinish", ButtonType.Achievement);
        }
        else if (button == buttonFighting.gameObject)
        {
            StartCoroutine("WaitingAniFinish", ButtonType.Fighting);
        }
        else if (button == buttonRole.gameObject)
        {
            StartCoroutine("WaitingAniFinish", ButtonType.Role);
        }
        else if (button == buttonWeapon.gameObject)
        {
            StartCoroutine("WaitingAniFinish", ButtonType.Weapon);
        }
        else if (button == buttonSetting.gameObject)
        {
            StartCoroutine("WaitingAniFinish", ButtonType.Setting);
        }
        else if (button == buttonBundles.gameObject)
        {
			AndroidUnityInteract.FlurryTouched(AndroidUnityInteract.FlurryType.Pack_Show,1);
            StartCoroutine("WaitingAniFinish", ButtonType.Bundles);
        }
        else if (button == buttonLimitedTimeBuy.gameObject)
        {
            StartCoroutine("WaitingAniFinish", ButtonType.LimityedTimeBuy);
        }
        else if (button == buttonSevenDay.gameObject)
        {

            // A server time of zero or less means no network time is available. The seven-day
            // window is then refused with a hint, and the buttons stay enabled.
            if (AssistCal.GetServeSecondsTime() <= 0)
            {
                UI_Manage.GetInstance().uiWordsHints.PlayDisappearAni("You need to connect the network to receive daily bonus.");
                return;
            }

            StartCoroutine("WaitingAniFinish", ButtonType.SevenDay);
        }
        else if (button == buttonMoreGame.gameObject)
        {
            AndroidUnityInteract.showMoreGames();

            // The first click saves that More Games was opened and turns its red dot off at once.
            if (!GameDataSave.ReadMoreGameClicked())
            {
                GameDataSave.SaveMoreGameClicked(true);
                JudgeMoreGamePoint();
            }
        }
    }

    private void ButtonOnPress(GameObject gameobject, bool isPressed)
    {
        // Rotation is turned off while a button is held and turned on again on release.
        UIGenneratePlayer.GetInstance().RotateEnable(!isPressed);
    }

    /// <summary>
    /// The first switch decides what happens at once: Setting opens on top without the fade-out,
    /// SevenDay only locks input, and every other type plays the fade-out. The second switch waits
    /// before showing the target screen and hiding this menu.
    /// </summary>
    private IEnumerator WaitingAniFinish(ButtonType whichButton)					// 等待标题动画结束
    {
        DisableButtons();

        switch (whichButton)
        {
            // The menu is not hidden; settings opens over it with MainMenu recorded as the caller.
            case ButtonType.Setting:
                DisableButtons();
                UI_Setting.whichCallMe = WhichCallSetting.MainMenu;
                UI_Manage.GetInstance().HandleMessage(UI_Manage_Message.UMM_Setting_Show);
                break;
            // The menu stays visible but locked behind the seven-day window, and no delay is
            // applied.
            case ButtonType.SevenDay:
                DisableButtons();
                break;
            default:
                PlayOutAnimation();
                break;
        }

        switch (whichButton)
        {
            case ButtonType.Achievement:
                yield return new WaitForSeconds(.1f);
                UI_Manage.GetInstance().HandleMessage(UI_Manage_Message.UMM_Achievement_Show);
                Hide();
                UI_Manage.GetInstance().uiBackgroud.PlayAppearAni(true);

                break;

            case ButtonType.Fighting:
                // Fighting waits 0.2 seconds; the other screens wait 0.1 seconds.
                yield return new WaitForSeconds(.2f);
                UI_Manage.GetInstance().HandleMessage(UI_Manage_Message.UMM_FightingLevels_Show);
                Hide();

                //UIBackgroud和本UI设置到一个层级上, 因此调用该接口, 从而让本UI的深度可以设置
                UI_Manage.GetInstance().uiBackgroud.PlayAppearAni(true);
                break;
            case ButtonType.Role:
                yield return new WaitForSeconds(.1f);
                UI_Manage.GetInstance().HandleMessage(UI_Manage_Message.UMM_Role_Show);
                Hide();
                UI_Manage.GetInstance().uiBackgroud.PlayAppearAni(true);
                break;
            case ButtonType.Weapon:
                yield return new WaitForSeconds(.1f);
                UI_WeaponMain.ShowType = ShowWeaponType.Equipment;
                UI_Manage.GetInstance().HandleMessage(UI_Manage_Message.UMM_WeaponMain_Show);
                Hide();
                // Weapon is the only case that passes false to PlayAppearAni.
                UI_Manage.GetInstance().uiBackgroud.PlayAppearAni(false);
                break;
            case ButtonType.Bundles:
                yield return new WaitForSeconds(.1f);
                UI_Manage.GetInstance().HandleMessage(UI_Manage_Message.UMM_Bundles_Show);
                Hide();
                UI_Manage.GetInstance().uiBackgroud.PlayAppearAni(true);
                break;

            case ButtonType.LimityedTimeBuy:
                yield return new WaitForSeconds(.1f);
                UI_Manage.GetInstance().HandleMessage(UI_Manage_Message.UMM_LimitedTimeBuy_Show);
                Hide();
                UI_Manage.GetInstance().uiBackgroud.PlayAppearAni(true);

                break;
            case ButtonType.SevenDay:
                UI_Manage.GetInstance().HandleMessage(UI_Manage_Message.UMM_SevenDay_Show);
                break;

            default:
                break;
        }
    }

    private void PlayInAnimation()																// 播放进入动画
    {
        enableFinishFunc = true;
        tweenTop.enabled = true;
        // ResetToBeginning after PlayForward restarts the alpha from its start value, even if an
        // earlier run left it at the end.
        tweenTop.PlayForward();
        tweenTop.ResetToBeginning();
    }

    /// <summary>
    /// Acts only on the forward finish. During the launch wait, Update unlocks the buttons instead.
    /// The tutorial check is skipped while the launch wait or the full-screen ad is active.
    /// </summary>
    public void InFinished()																	// 进入动画结束
    {
        if (enableFinishFunc)
        {
            if (!AndroidUnityInteract.isWaittingLaunch)
            {
                EnableButtons();
            }
            if (!AndroidUnityInteract.isWaittingLaunch && !AndroidUnityInteract.isFullScreenSmallShowing())
            {
                JudgeShouldShowTutorial();
            }
        }
    }

    private void PlayOutAnimation()															// 播放退出动画
    {
        // Cleared first so the reverse tween's onFinished does nothing, and the buttons stay
        // locked while the coroutine switches screens.
        enableFinishFunc = false;
        tweenTop.enabled = true;
        tweenTop.PlayReverse();
    }

    /// <summary>
    /// Called every frame from Update while input is enabled. It opens the seven-day window when
    /// the flag is still set, the first level is finished and the saved bonus day differs from
    /// today's server day. A day value of zero or less (no server time) skips it.
    /// </summary>
    private bool JudgeShouldShowDailyBonus()												// 判断是否需要显示七日奖励
    {
        long now = AssistCal.GetServeDayTime();
        if(now <= 0)
        {
            return false;
        }

        if (isFirstTimeStartGame &&
            GameDataSave.ReadFinishedFirstLevel() &&
            GameDataSave.ReadDailyBonusUpdateTime() != now)
        {
            isFirstTimeStartGame = false;
            DisableButtons();
            UI_Manage.GetInstance().HandleMessage(UI_Manage_Message.UMM_SevenDay_Show);

            return true;
        }
        return false;
    }

    public void JudgeShouldShowTutorial()													// 判断是否需要显示新手引导
    {
        if (ShouldShowTutorial())
        {
            ShowTutorial();
        }
    }

    /// <summary>
    /// There are two independent cases. In the first, gems were gained, the equip-gems tutorial is
    /// unfinished and gems can be equipped now. In the second, the buy-better-weapon tutorial was
    /// never shown and a better weapon can be bought.
    /// </summary>
    private bool ShouldShowTutorial()
    {
        if (GameDataSave.ReadHasGainedGems() &&
            !GameDataSave.ReadEquipGemsTutorialFinished() &&
            AssistCal.NowCanEquipGems())
        {
            return true;
        }

        if (!GameDataSave.ReadHaveShowBuyBetterWeaponTutorial() &&
            AssistCal.CanBuyBetterWeapon())
        {
            return true;
        }

        return false;
    }

    private void ShowTutorial()
    {
        // Only activates the tutorial object; Show deactivates it again each time.
        objectTutorial.SetActiveRecursively(true);
    }

    private void JudgeAchievementPoint()													// 判断成就栏是否存在小点
    {
        if (UI_Manage.GetInstance().uiAchievementCreator.CanCollectedReward())
        {
            AchievementPoint.SetActiveRecursively(true);
        }
        else
        {
            AchievementPoint.SetActiveRecursively(false);
        }
    }

    private void JudgeMoreGamePoint()   													// 判断更多游戏按钮是否存在小点
    {
        if (GameDataSave.ReadMoreGameClicked())
        {
            MoreGamePoint.SetActiveRecursively(false);
        }
        else
        {
            MoreGamePoint.SetActiveRecursively(true);
        }
    }

    private void JudgeRolePoint()															// 判断角色栏是否存在小点
    {
        // Any positive talent point count turns on the role dot.
        if (GameDataSave.ReadTalentPoints() > 0)
        {
            RolePoint.SetActiveRecursively(true);
        }
        else
        {
            RolePoint.SetActiveRecursively(false);
        }
    }

    /// <summary>
    /// First stops the countdown, so no stale one keeps running. Whole days since lastShowTime then
    /// decide the outcome. Seven or more starts a new cycle: bought cycle packs are reset and the
    /// countdown restarts from now. Otherwise the offer stays only while it is within its length
    /// and some cycle pack is still unbought.
    /// </summary>
    private void SetCurrentLimitedTimeBuy()													// 设置当前需要显示的限时购买商品
    {
        shouldUpdateTime = false;
        timeRegulator.DisableRegulator();

        //如果没有打过第一关, 禁用限时购买按钮
        if (!GameDataSave.ReadFinishedFirstLevel())
        {
            DisableLimitedBuyTime();
            return;
        }

        lastShowTime = GameDataSave.ReadLimitedTimeLastShowTime();
        continueTime = GameDataSave.ReadLimitedTimeContinueTime();

        long currentTime = AssistCal.GetCurrenySeconds();					// 当前的网络时间
        // Integer division by 86400 seconds per day: 200000 seconds gives 2. A current time more
        // than a day before lastShowTime gives a negative value, which the next line clamps to 0.
        long currentPeroid = (currentTime - lastShowTime) / 86400;			// 已经过去的周期
        currentPeroid = currentPeroid > 0 ? currentPeroid : 0;

        // For example, 8 elapsed days starts a new cycle; 3 days goes to the else branch.
        if (currentPeroid >= 7)
        {
            // 统计
            AndroidUnityInteract.FlurryTouched(AndroidUnityInteract.FlurryType.LTO_show,1);
            
            GameDataSave.InitGiftPackInfo();
            for (int i = 0; i < GameDataSave.GiftPackInfoIDs.Count; ++i)
            {
                GiftPackInfo info = GameDataSave.ReadGiftPackInfo(GameDataSave.GiftPackInfoIDs[i]);
                // Only cycle packs that were already bought are reset, so they can be bought again
                // in the new cycle.
                if (info.isCycle && info.hasBuyed)
                {
                    info.hasBuyed = false;

                    GameDataSave.SaveGiftPackInfo(info);
                }
            }

            GameDataSave.SaveLimitedTimeLastShowTime(currentTime);
            // The field is updated along with the save, so UpdateTime counts from the new cycle
            // start straight away.
            lastShowTime = currentTime;

            shouldUpdateTime = true;
            timeRegulator.ResetPeriodTime(0.5f);
            UpdateTime();
        }
        else
        {
            // Whole days are compared with continueTime divided by 57600 using integer division.
            // For example, continueTime 115200 gives 2, so the offer stays for elapsed periods 0
            // and 1.
            if (currentPeroid >= continueTime / (4 * 60 * 60 * 4))						// 说明时间已经到了
            {
                DisableLimitedBuyTime();
            }
            else
            {
                shouldUpdateTime = false;

                GameDataSave.InitGiftPackInfo();
                for (int i = 0; i < GameDataSave.GiftPackInfoIDs.Count; ++i)
                {
                    GiftPackInfo info = GameDataSave.ReadGiftPackInfo(GameDataSave.GiftPackInfoIDs[i]);
                    if (info.isCycle && !info.hasBuyed)
                    {
                        // shouldUpdateTime also works as a found flag here: it becomes true if any
                        // cycle pack is still unbought.
                        shouldUpdateTime = true;
                    }
                }

                if (shouldUpdateTime)
                {
                    shouldUpdateTime = true;

                    timeRegulator.ResetPeriodTime(0.5f);
                    UpdateTime();
                }
                else
                {
                    // If every cycle pack is bought, or none exists, the offer stays hidden until
                    // the next cycle.
                    DisableLimitedBuyTime();
                }
            }
        }
    }

    /// <summary>
    /// Hides the button and the label and stops the ticks; only a later Show can bring them back.
    /// </summary>
    private void DisableLimitedBuyTime()													// 禁用限时购买按钮
    {
        buttonLimitedTimeBuy.gameObject.SetActiveRecursively(false);
        labelTimeBuy.gameObject.SetActiveRecursively(false);
        shouldUpdateTime = false;
        timeRegulator.DisableRegulator();
    }

    /// <summary>
    /// Remaining seconds are continueTime minus the time since lastShowTime, shown as HH:MM:SS with
    /// two-digit padding. For example, 3725 seconds left gives 01:02:05. Hours do not wrap at 24,
    /// so 90000 seconds shows 25:00:00.
    /// </summary>
    public void UpdateTime()																// 更新时间
    {
        long alreaydPassTime = AssistCal.GetCurrenySeconds() - lastShowTime;
        // Once the elapsed time reaches continueTime, the offer is hidden instead of showing a
        // zero or negative countdown.
        if (alreaydPassTime >= continueTime)
        {
            DisableLimitedBuyTime();
            return;
        }

        long showTime = continueTime - alreaydPassTime;

        long hours = showTime / 3600;
        long minutes = (showTime % 3600) / 60;
        long seconds = showTime % 60;

        string printString = string.Empty;

        if (hours < 10)
        {
            printString = "0" + hours.ToString();
        }
        else
        {
            printString = hours.ToString();
        }

        printString += ":";

        if (minutes < 10)
        {
            printString = printString + "0" + minutes.ToString();
        }
        else
        {
            printString += minutes.ToString();
        }

        printString += ":";

        if (seconds < 10)
        {
            printString = printString + "0" + seconds.ToString();
        }
        else
        {
            printString += seconds.ToString();
        }

        labelTimeBuy.text = printString;
    }
}
