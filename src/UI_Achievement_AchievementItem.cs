/*
 * Shows one row of the achievement list: title, description, progress count, the next tier's
 * reward with its currency icon, up to three tier stars and a collect button. Show binds the row
 * to a list index and takes the achievement ID from GameDataSave.AchievementIDs. InitItem then
 * rebuilds the row from AchievementLoad and from the per-index rewarded-tier count in
 * GameDataSave.AchievementRewarded. Collecting grants the current tier's priceType and price,
 * records the tier through AchievementLoad and reruns InitItem, so the row moves on to the next
 * tier. The rewarded-tier count picks both the reward shown and how many stars are lit.
 */
using UnityEngine;

public class UI_Achievement_AchievementItem : MonoBehaviour {

    [HideInInspector]
    public UI_Achievement_AchievementList uiAchList;    //所属的list
    [HideInInspector]
    public int index;                                   //列表里的编号
    //当前状态
    AchievementItemState currentState;
    /// <summary>
    /// Read-only view of the state last applied by SetCurrentState.
    /// </summary>
    public AchievementItemState CurrentState { get { return currentState; } }

    public UIButton buttonCollected;

    public UILabel labelDescribe;
    public UILabel labelTitle;
    public UISprite spriteGain;
    public UILabel labelGain;
    public UILabel labelProgress;

    public UISprite spriteStar1;    //星星1
    public UISprite spriteStar2;    //星星2
    public UISprite spriteStar3;    //星星3

    public GameObject objectCollectedAll;
    public GameObject objectNotCollectedAll;
    public GameObject objectProgress;
    public GameObject objectButtonCollected;

    //当前成就的编号
    [HideInInspector]
    public int ID;
    //成就内部信息
    public AchievementInfo achievementInfo;

    //用于领取成就奖励
    PriceType priceType = PriceType.Diamond;
    /// <summary>
    /// priceType and price hold the reward of the tier on display; they start as 100 diamonds and
    /// keep their last values when the rewarded-tier count is outside 0 to 2.
    /// </summary>
    int price = 100;

    void Start()
    {

        UIEventListener.Get(buttonCollected.gameObject).onClick = ButtonOnClicked;
    }

    public void Show(UI_Achievement_AchievementList _uiAchList, int _index)
    {
        uiAchList = _uiAchList;
        index = _index;
        //更新内部信息
        ID = GameDataSave.AchievementIDs[index];
        InitItem(ID, index);
    }

    /// <summary>
    /// CanNotReward shows the progress and hides the collect button, and CanReward does the
    /// opposite. RewardAll swaps to the all-collected object and leaves the progress and button
    /// objects as they were. An unknown state toggles nothing but is still stored.
    /// </summary>
    private void SetCurrentState(AchievementItemState state)
    {
        switch (state)
        {
            case AchievementItemState.CanNotReward:
                objectCollectedAll.SetActiveRecursively(false);
                objectNotCollectedAll.SetActiveRecursively(true);
                objectProgress.SetActiveRecursively(true);
                objectButtonCollected.SetActiveRecursively(false);
                break;
            case AchievementItemState.CanReward:
                objectCollectedAll.SetActiveRecursively(false);
                objectNotCollectedAll.SetActiveRecursively(true);
                objectProgress.SetActiveRecursively(false);
                objectButtonCollected.SetActiveRecursively(true);
                break;
            case AchievementItemState.RewardAll:
                objectCollectedAll.SetActiveRecursively(true);
                objectNotCollectedAll.SetActiveRecursively(false);
                break;
            default:
                //Nothing
                break;
        }

        //设计状态
        currentState = state;
    }


    public void InitItem(int ID, int index)
    {
        //初始化成就描述            
        achievementInfo = AchievementLoad.GetAchievementInfo(ID);
        // For the given-level type the info is replaced by the entry whose ID is read from the
        // saved rewarded battle level, so title, reward and stars all come from that entry.
        if (achievementInfo.achievementType == AchievementType.FinishGivenLevel)
        {
            achievementInfo = AchievementLoad.GetAchievementInfo(GameDataSave.ReadAchievementRewardedBattleLevel());
        }

        //设置标题
        labelTitle.text = achievementInfo.name;

        //初始化成就
        //完成的进度
        int progress = 0;
        // progress and require start at 0 and 1 and are filled by reference, together with
        // canReward and the description. If the call leaves them unchanged the label reads 0/1;
        // with progress 3 and require 10 it reads 3/10.
        int require = 1;
        bool canReward = false;
        string str = string.Empty;
        // The return value says whether every tier has been rewarded, and it takes precedence over
        // canReward below.
        bool rewardAll = AchievementLoad.IfAchievementItemFinished(GameDataSave.AchievementRewarded[index], achievementInfo, ref progress, ref require, ref canReward, ref str);

        labelDescribe.text = str;
        //进度的文字
        labelProgress.text = progress.ToString() + "/" + require.ToString();

        //对应的奖励
        SetRewardUI(achievementInfo, index);

        //初始化星星亮度
        SetStarUI(index, rewardAll, achievementInfo);

        //设置按键状态
        //判断是否完成全部的成就
        if (rewardAll)
        {
            SetCurrentState(AchievementItemState.RewardAll);
        }
        else
        {
            //判断是领取
            if (canReward)
            {
                SetCurrentState(AchievementItemState.CanReward);
            }
            else
            {
                SetCurrentState(AchievementItemState.CanNotReward);
            }
        }
    }

    private void SetRewardUI(AchievementInfo achievementInfo, int index)
    {
        // AchievementRewarded[index] counts the tiers already collected: 0 shows reward1, 1 shows
        // reward2 and 2 shows reward3. For example, a count of 1 with rewardType2 Gold and reward2
        // 50 gives the Coin icon and the label "50 x".
        switch (GameDataSave.AchievementRewarded[index])
        {

            case 0:
                priceType = achievementInfo.rewardType1;
                price = achievementInfo.reward1;
                break;
            case 1:
                priceType = achievementInfo.rewardType2;
                price = achievementInfo.reward2;
                break;
            case 2:
                priceType = achievementInfo.rewardType3;
                price = achievementInfo.reward3;
                break;
            default:
                //odd things
                break;
        }
        switch (priceType)
        {
            case PriceType.Diamond:
                spriteGain.spriteName = "Diamond";
                break;
            case PriceType.Gold:
                spriteGain.spriteName = "Coin";
                break;
            case PriceType.Exp:
                spriteGain.spriteName = "2";
                break;
            default:
                //odd things
                break;
        }

        labelGain.text = price.ToString() + " x";
    }

    private void SetStarUI(int index, bool isRewardAll, AchievementInfo achievementInfo)
    {

        // All three stars are hidden first, and each one is shown only when its tier's count is
        // positive, so an achievement with two tiers shows two stars.
        spriteStar1.gameObject.SetActiveRecursively(false);
        spriteStar2.gameObject.SetActiveRecursively(false);
        spriteStar3.gameObject.SetActiveRecursively(false);

        if (achievementInfo.count_1 > 0)
        {
            spriteStar1.gameObject.SetActiveRecursively(true);
        }
        if (achievementInfo.count_2 > 0)
        {
            spriteStar2.gameObject.SetActiveRecursively(true);
        }
        if (achievementInfo.count_3 > 0)
        {
            spriteStar3.gameObject.SetActiveRecursively(true);
        }

        // Once everything is rewarded, all stars are lit without reading the tier count.
        if (isRewardAll)
        {
            SetStarLight(true, spriteStar1);
            SetStarLight(true, spriteStar2);
            SetStarLight(true, spriteStar3);
            return;
        }

        // The count lights that many stars from the left, so 2 lights stars one and two; any count
        // outside 0 to 2 lights all three.
        switch (GameDataSave.AchievementRewarded[index])
        {
            case 0:
                SetStarLight(false, spriteStar1);
                SetStarLight(false, spriteStar2);
                SetStarLight(false, spriteStar3);
                break;
            case 1:
                SetStarLight(true, spriteStar1);
                SetStarLight(false, spriteStar2);
                SetStarLight(false, spriteStar3);
                break;
            case 2:
                SetStarLight(true, spriteStar1);
                SetStarLight(true, spriteStar2);
                SetStarLight(false, spriteStar3);
                break;
            default:
                SetStarLight(true, spriteStar1);
                SetStarLight(true, spriteStar2);
                SetStarLight(true, spriteStar3);
                break;
        }
    }

    private void SetStarLight(bool isLight, UISprite spriteStar)
    {
        if (isLight)
        {
            spriteStar.spriteName = "GameLevel_star_1";
        }
        else
        {
            spriteStar.spriteName = "GameLevel_star_2";
        }
    }

    private void ButtonOnClicked(GameObject button)
    {
        // The reward is granted before the claim sound plays.
        if (buttonCollected.gameObject == button)
        {
            ClickedCollected();
            AudioController.GetInstance().PlaySound(AudioName.SFX_achi_rewardClaim);
        }
    }

    private void ClickedCollected()
    {
        // The grant uses the priceType and price of the tier currently shown, so it has to run
        // before SetCollectedCurrent advances the tier.
        UI_Manage.GetInstance().uiCoinAndDiamond.AddMoney(priceType, price);
        UI_Manage.GetInstance().uiAchievementCreator.UpdateMoney();

        //更新成就奖励
        AchievementLoad.SetCollectedCurrent(achievementInfo, index);

        //初始化列表
        InitItem(ID, index);
    }

    public void EnableButtons()
    {
        // Rows with no info loaded are skipped. Only the coin-collection type is rebuilt here, so
        // its progress is recomputed each time the buttons unlock; other types keep what their
        // last InitItem computed.
        if (achievementInfo != null)
        {
            if (achievementInfo.achievementType == AchievementType.ObtainCoins)
            {
                InitItem(ID, index);
            }
        }
        buttonCollected.isEnabled = true;
    }

    public void DisableButtons()
    {
        buttonCollected.isEnabled = false;
    }
}
