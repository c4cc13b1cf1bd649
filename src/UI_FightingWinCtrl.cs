/*
 * Runs the victory sequence after a battle as a chain of panels, all driven by one
 * FightingRewardInfo read from GamePlayingCtrl on Show. InitState picks the first panel that
 * applies, in the order level-up, reward item, dropped trophy, coins. Each child panel reports its
 * Continue click through ButtonOnClicked, and the matching OnClickContinue handler fades that
 * panel out and shows the next one that applies. The chain ends at the coins panel, whose button
 * maps to Done and loads the scene, while its coin and diamond buttons go through
 * StoreButtonClicked instead. One TweenAlpha fades the whole screen, and isDisappear tells its
 * shared finish callback whether a fade-in or a fade-out ended.
 */
using UnityEngine;

/// <summary>
/// Continue_Reward, Continue_Drop and Continue_LevelUp come from the reward, trophy and level-up
/// panels, and Done comes from the coins panel, all through ButtonOnClicked. Coin and Diamand are
/// only passed to WaitingAniFinish via StoreButtonClicked and have no case in ButtonOnClicked.
/// </summary>
public enum FighitingWinButtons
{
    Continue_Reward = 0,
    Continue_Drop = 1,
    Continue_LevelUp = 2,
    Done = 3,
    Coin = 4,
    Diamand = 5,
}

public class UI_FightingWinCtrl : MonoBehaviour {
    public UI_FightingWinGetCoins uiWinGetCoins;
    public UI_FightingWinGetTrophy uiWinGetTrophy;
    public UI_FightingWinGetReward uiWinGetReward;
    public UI_FightingLevelUpReward uiFightingLevelUp;
    public TweenAlpha tweenAlpha;

    /// <summary>
    /// Public so the child panels can be handed the same instance. It is replaced on every Show,
    /// and the OnClickContinue handlers read this field rather than GamePlayingCtrl, so they follow
    /// the data captured at Show.
    /// </summary>
    public FightingRewardInfo fightingRewardInfo;

    /// <summary>
    /// True while a fade-out runs. FinishDisappear reads it to decide whether the finished tween
    /// should deactivate the whole screen.
    /// </summary>
    bool isDisappear = true;

	// Use this for initialization
	void Awake() { EventDelegate.Add(tweenAlpha.onFinished, FinishDisappear); }
	void Start () {}

    /// <summary>
    /// Forwards to all four panels, including ones InitState has deactivated.
    /// </summary>
    public void EnableButtons()
    {
        this.uiWinGetCoins.EnableButtons();
        this.uiWinGetTrophy.EnableButtons();
        this.uiWinGetReward.EnableButtons();
        this.uiFightingLevelUp.EnableButtons();
    }
    public void DisableButtons()
    {
        this.uiWinGetCoins.DisableButtons();
        this.uiWinGetTrophy.DisableButtons();
        this.uiWinGetReward.DisableButtons();
        this.uiFightingLevelUp.DisableButtons();
    }

    public void Show()
    {
        fightingRewardInfo = GamePlayingCtrl.GetInstance().fightingRewardInfo;
        // Activated after the reward info is captured and before InitState, because InitState
        // shows child panels that can only be visible under an active parent.
        this.gameObject.SetActiveRecursively(true);

        InitState(fightingRewardInfo);
        PlayAppearAni();
        // Buttons are enabled after the fade-in starts. A child panel's own Show also enables its
        // buttons.
        EnableButtons();
    }

    public void UpdateMoney()
    {
        // Only the coins panel has balance labels, so the refresh goes there alone.
        uiWinGetCoins.UpdateMoney();
    }

    /// <summary>
    /// Example: LevelUp 0, isRewardLevel true with a Weapon reward, and hasTrophy true with a Gem
    /// drop shows the reward panel first. Its Continue then shows the trophy panel, and that
    /// panel's Continue shows the coins panel. Rewards or drops of type Coins or Diamond never get
    /// their own panel. Every branch deactivates the three panels it does not show.
    /// </summary>
    void InitState(FightingRewardInfo fightingRewardInfo)
    {
        if (fightingRewardInfo.LevelUp > 0)
        {
            uiFightingLevelUp.Show(this,fightingRewardInfo);
            this.uiWinGetReward.gameObject.SetActiveRecursively(false);
            this.uiWinGetTrophy.gameObject.SetActiveRecursively(false);
            this.uiWinGetCoins.gameObject.SetActiveRecursively(false);
        }
        else if (fightingRewardInfo.isRewardLevel && 
            fightingRewardInfo.rewardItemsType != RewardType.Coins &&
            fightingRewardInfo.rewardItemsType != RewardType.Diamond)
        {
            uiWinGetReward.Show(this, fightingRewardInfo);

            this.uiWinGetTrophy.gameObject.SetActiveRecursively(false);
            this.uiWinGetCoins.gameObject.SetActiveRecursively(false);
            this.uiFightingLevelUp.gameObject.SetActiveRecursively(false);
        }
        else if (fightingRewardInfo.hasTrophy &&
            fightingRewardInfo.dropItemsType != RewardType.Coins &&
            fightingRewardInfo.dropItemsType != RewardType.Diamond)
        {
            uiWinGetTrophy.Show(this, fightingRewardInfo);
            this.uiWinGetReward.gameObject.SetActiveRecursively(false);
            this.uiWinGetCoins.gameObject.SetActiveRecursively(false);
            this.uiFightingLevelUp.gameObject.SetActiveRecursively(false);
        }
        else
        {
            this.uiFightingLevelUp.gameObject.SetActiveRecursively(false);
            this.uiWinGetTrophy.gameObject.SetActiveRecursively(false);
            this.uiWinGetReward.gameObject.SetActiveRecursively(false);
            uiWinGetCoins.Show(this,fightingRewardInfo);
        }
    }
    public void ButtonOnClicked(FighitingWinButtons button)
    {
        // The click sound plays for every value, including Coin and Diamand, which then fall
        // through the switch with no action.
        AudioController.GetInstance().PlaySound(AudioName.SFX_button_click);

        switch(button)
        {
            case FighitingWinButtons.Done:
                OnClickDone();
                break;
            case FighitingWinButtons.Continue_Reward:
                OnClickContinueReward();
                break;
            case FighitingWinButtons.Continue_Drop:
                OnClickContinueDrop();
                break;
            case FighitingWinButtons.Continue_LevelUp:
                OnClickContinueLevelUp();
                break;
        }
    }

    /// <summary>
    /// Same priority as InitState without the level-up test. The level-up panel is only faded out
    /// through its PlayDisappearAni, and the level-up branch of InitState already deactivated the
    /// other panels.
    /// </summary>
    void OnClickContinueLevelUp()
    {
        uiFightingLevelUp.DisableButtons();
        uiFightingLevelUp.PlayDisappearAni();
        if (fightingRewardInfo.isRewardLevel && 
            fightingRewardInfo.rewardItemsType != RewardType.Coins &&
            fightingRewardInfo.rewardItemsType != RewardType.Diamond)
        {
            uiWinGetReward.Show(this,fightingRewardInfo);

            this.uiWinGetTrophy.gameObject.SetActiveRecursively(false);
            this.uiWinGetCoins.gameObject.SetActiveRecursively(false);
        }
        else if (fightingRewardInfo.hasTrophy &&
            fightingRewardInfo.dropItemsType != RewardType.Coins &&
            fightingRewardInfo.dropItemsType != RewardType.Diamond)
        {
            uiWinGetTrophy.Show(this,fightingRewardInfo);
            this.uiWinGetReward.gameObject.SetActiveRecursively(false);
            this.uiWinGetCoins.gameObject.SetActiveRecursively(false);
        }
        else
        {   
            this.uiWinGetTrophy.gameObject.SetActiveRecursively(false);
            this.uiWinGetReward.gameObject.SetActiveRecursively(false);
            uiWinGetCoins.Show(this,fightingRewardInfo);
        }
    }

    /// <summary>
    /// The reward panel is shown only from InitState or after the level-up step, so only the trophy
    /// or coins choice remains here. The panels not chosen were already deactivated earlier.
    /// </summary>
    void OnClickContinueReward()
    {
        uiWinGetReward.DisableButtons();
        uiWinGetReward.PlayDisappearAni();
        if (fightingRewardInfo.hasTrophy &&
            fightingRewardInfo.dropItemsType != RewardType.Coins && 
            fightingRewardInfo.dropItemsType != RewardType.Diamond)
        {
            uiWinGetTrophy.Show(this,fightingRewardInfo);
        }
        else
        {   
            uiWinGetCoins.Show(this,fightingRewardInfo);
        }
    }
    /// <summary>
    /// The trophy is the last optional step, so the coins panel always follows it.
    /// </summary>
    void OnClickContinueDrop()
    {
        uiWinGetTrophy.DisableButtons();
        uiWinGetTrophy.PlayDisappearAni();
        uiWinGetCoins.Show(this,fightingRewardInfo);
    }
    void OnClickDone()
    {
        // All child buttons are disabled before the fade so no panel reacts during it.
        // GamePlayingCtrl is then asked to load the scene.
        DisableButtons();
        PlayDisappearAni();
        GamePlayingCtrl.GetInstance().LoadScene();
    }

    void Hide()
    {
        UI_Manage.GetInstance().uiScreenEffect.
            HideScreenColor(ScreenColorEffect.Black_background);
    }

    /// <summary>
    /// Called from the coins panel. The store is reached by name through StartCoroutine on
    /// WaitingAniFinish, with the matching enum value.
    /// </summary>
    public void StoreButtonClicked(UICoinAndDiamondButton whichClicked)
    {
	    switch (whichClicked) 
        {
		    case UICoinAndDiamondButton.CoinClicked:
                StartCoroutine("WaitingAniFinish",FighitingWinButtons.Coin);
			    break;	
		    case UICoinAndDiamondButton.DiamandClicked:
                StartCoroutine("WaitingAniFinish",FighitingWinButtons.Diamand);
			    break;	
        }
    }
    /// <summary>
    /// Both cases disable the screen's buttons and record in UI_Store's static fields that the
    /// store was called from this screen and which tab to show. They then send UMM_Store_Show to
    /// UI_Manage.
    /// </summary>
    void WaitingAniFinish(FighitingWinButtons button)
    {
		switch (button) 
        {
            case FighitingWinButtons.Diamand:
                DisableButtons();
                UI_Store.whichCall = WhichCallStore.FightingWin;
                UI_Store.currentStoreShow = StoreShow.Diamond;
                UI_Manage.GetInstance().HandleMessage(UI_Manage_Message.UMM_Store_Show);
                break;
            case FighitingWinButtons.Coin:
                DisableButtons();
                UI_Store.whichCall = WhichCallStore.FightingWin;
                UI_Store.currentStoreShow = StoreShow.Coin;
                UI_Manage.GetInstance().HandleMessage(UI_Manage_Message.UMM_Store_Show);
                break;
        }
    }

    public void PlayDisappearAni()
    {
        // Hides the Android-side small full-screen view so it is not left over the fading screen.
        // The reversed tween then fades out, and FinishDisappear deactivates the object.
        AndroidUnityInteract.hideFullScreenSmall();
        this.isDisappear = true;
        tweenAlpha.enabled = true;
        this.tweenAlpha.PlayReverse();
    }

    public void PlayAppearAni()
    {
        this.isDisappear = false;
        tweenAlpha.enabled = true;
        // PlayForward sets the forward direction and ResetToBeginning then rewinds to its start,
        // so the fade-in begins from the start even if an earlier fade stopped partway.
        this.tweenAlpha.PlayForward();
        this.tweenAlpha.ResetToBeginning();
    }

    public void FinishDisappear()
    {
        if (isDisappear)
        {
             tweenAlpha.enabled = false;
            this.gameObject.SetActiveRecursively(false);
        }
        else
        {
             tweenAlpha.enabled = false;
        }
    }
}
