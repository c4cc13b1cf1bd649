/*
 * Runs the post-fight lose screen as a chain of panels driven by one FightingRewardInfo taken from
 * GamePlayingCtrl. Show fades in with only the main lose panel; ShowFinished fetches the result
 * info and picks the first panel in priority order: level-up, first-clear reward, random drop,
 * then coins. Each child reports its Continue press through ButtonOnClicked, which fades that
 * panel out and shows the next one in the same order. Done fades the screen and loads the next
 * scene; store buttons lock input and open the store.
 */
using UnityEngine;

public class UI_FightingLoseMasterCtrl : MonoBehaviour {
    
    public UI_FightingLoseCtrl uiLoseCtrl;
    public UI_FightingLoseGetCoins uiLoseGetCoins;
    public UI_FightingLoseGetTrophy uiLoseGetTrophy;
    public UI_FightingLoseGetReward uiLoseGetReward;
    public UI_FightingLoseLevelUpReward uiFightingLevelUp;
    public TweenAlpha tweenAlpha;
    
    /// <summary>
    /// Set in ShowFinished; the continue handlers read it, so they depend on ShowFinished having
    /// run first.
    /// </summary>
    public FightingRewardInfo fightingRewardInfo;
    
    bool isDisappear = true;
    // Use this for initialization
    void Awake() { EventDelegate.Add(tweenAlpha.onFinished, FinishDisappear); }
    void Start () {
    }
    
    public void UpdateMoney() {
        uiLoseGetCoins.UpdateMoney();
        uiLoseCtrl.UpdateMoney();
    }
    
    /// <summary>
    /// The level-up panel is not in this list; it enables its own button in its Show.
    /// </summary>
    public void EnableButtons() {
        uiLoseGetCoins.EnableButtons();
        uiLoseGetTrophy.EnableButtons();
        uiLoseCtrl.EnableButtons();
        uiLoseGetReward.EnableButtons();
    }
    
    public void DisableButtons() {
        uiLoseGetCoins.DisableButtons();
        uiLoseGetTrophy.DisableButtons();
        uiLoseCtrl.DisableButtons();
        uiLoseGetReward.DisableButtons();
    }
    
    public void Show()
    {
        // Turns every child off, then reactivates only this root object, so the other panels stay
        // hidden while uiLoseCtrl is shown.
        gameObject.SetActiveRecursively(false);
        gameObject.active = true;
        
        uiLoseCtrl.Show();
        
        PlayAppearAni();
    }
    
    public void ShowFinished() {
        
        fightingRewardInfo = GamePlayingCtrl.GetInstance().fightingRewardInfo;
        
        // Reactivates all panels; InitState then hides all but the one it picks.
        gameObject.SetActiveRecursively(true);
        
        InitState(fightingRewardInfo);
        
        PlayAppearAni();
        
        EnableButtons();
    }

    private void InitState(FightingRewardInfo fightingRewardInfo) {
        // Priority order. Coin and diamond rewards or drops skip their item panels and fall
        // through to the coin panel. Example: LevelUp 0, isRewardLevel true with Coins, hasTrophy
        // true with Gem opens the drop panel.
        if(fightingRewardInfo.LevelUp > 0) { // 升级了 先显示升级
            uiFightingLevelUp.Show(this, fightingRewardInfo);
            uiLoseGetReward.gameObject.SetActiveRecursively(false);
            uiLoseGetTrophy.gameObject.SetActiveRecursively(false);
            uiLoseGetCoins.gameObject.SetActiveRecursively(false);
            uiLoseCtrl.gameObject.SetActiveRecursively(false);
        } else if(fightingRewardInfo.isRewardLevel && fightingRewardInfo.rewardItemsType != RewardType.Coins && fightingRewardInfo.rewardItemsType != RewardType.Diamond) { // 是第一次打赢 给奖励
            uiLoseGetReward.Show(this, fightingRewardInfo);
            uiLoseGetTrophy.gameObject.SetActiveRecursively(false);
            uiLoseGetCoins.gameObject.SetActiveRecursively(false);
            uiFightingLevelUp.gameObject.SetActiveRecursively(false);
            uiLoseCtrl.gameObject.SetActiveRecursively(false);
        } else if(fightingRewardInfo.hasTrophy && fightingRewardInfo.dropItemsType != RewardType.Coins && fightingRewardInfo.dropItemsType != RewardType.Diamond) { // 随机的战利品 显示
            uiLoseGetTrophy.Show(this, fightingRewardInfo);
            uiLoseGetReward.gameObject.SetActiveRecursively(false);
            uiLoseGetCoins.gameObject.SetActiveRecursively(false);
            uiFightingLevelUp.gameObject.SetActiveRecursively(false);
            uiLoseCtrl.gameObject.SetActiveRecursively(false);
        } else { // 显示战斗失败界面
            uiFightingLevelUp.gameObject.SetActiveRecursively(false);
            uiLoseGetTrophy.gameObject.SetActiveRecursively(false);
            uiLoseGetReward.gameObject.SetActiveRecursively(false);
            uiLoseCtrl.gameObject.SetActiveRecursively(false);
            
            uiLoseGetCoins.Show(this, fightingRewardInfo);
        }
    }
    
    public void ButtonOnClicked(FighitingLoseButtons button) {
        // The click sound plays for every reported button, including values the switch does not
        // handle.
        AudioController.GetInstance().PlaySound(AudioName.SFX_button_click);
        switch(button) {
        case FighitingLoseButtons.Done:
            OnClickDone();
            break;
        case FighitingLoseButtons.Continue_Reward:
            OnClickContinueReward();
            break;
        case FighitingLoseButtons.Continue_Drop:
            OnClickContinueDrop();
            break;
        case FighitingLoseButtons.Continue_LevelUp:
            OnClickContinueLevelUp();
            break;
        }
    }
    
    private void OnClickContinueLevelUp() {
        uiFightingLevelUp.DisableButtons();
        // Same order as InitState without the level-up step; the fading panel switches itself off
        // when its fade-out ends, so it is not deactivated here.
        uiFightingLevelUp.PlayDisappearAni();
        if(fightingRewardInfo.isRewardLevel && fightingRewardInfo.rewardItemsType != RewardType.Coins && fightingRewardInfo.rewardItemsType != RewardType.Diamond) { // 是第一次打赢 给奖励
            uiLoseGetReward.Show(this, fightingRewardInfo);
            uiLoseGetTrophy.gameObject.SetActiveRecursively(false);
            uiLoseGetCoins.gameObject.SetActiveRecursively(false);
            uiLoseCtrl.gameObject.SetActiveRecursively(false);
        } else if(fightingRewardInfo.hasTrophy && fightingRewardInfo.dropItemsType != RewardType.Coins && fightingRewardInfo.dropItemsType != RewardType.Diamond) { // 随机的战利品 显示
            uiLoseGetTrophy.Show(this, fightingRewardInfo);
            uiLoseGetReward.gameObject.SetActiveRecursively(false);
            uiLoseGetCoins.gameObject.SetActiveRecursively(false);
            uiLoseCtrl.gameObject.SetActiveRecursively(false);
        } else { // 显示战斗失败界面
            uiLoseGetTrophy.gameObject.SetActiveRecursively(false);
            uiLoseGetReward.gameObject.SetActiveRecursively(false);
            uiLoseCtrl.gameObject.SetActiveRecursively(false);
            
            uiLoseGetCoins.Show(this, fightingRewardInfo);
        }
    }
    
    private void OnClickContinueReward() {
        uiLoseGetReward.DisableButtons();
        uiLoseGetReward.PlayDisappearAni();
        // After the reward panel only the drop check remains before the coin panel.
        if(fightingRewardInfo.hasTrophy && fightingRewardInfo.dropItemsType != RewardType.Coins && fightingRewardInfo.dropItemsType != RewardType.Diamond) { // 随机的战利品 显示
            uiLoseGetTrophy.Show(this, fightingRewardInfo);
        } else { 
            uiLoseGetCoins.Show(this, fightingRewardInfo);
        }
    }
    
    private void OnClickContinueDrop() {
        uiLoseGetTrophy.DisableButtons();
        uiLoseGetTrophy.PlayDisappearAni();
        
        // The coin panel always ends the chain.
        uiLoseGetCoins.Show(this, fightingRewardInfo);
    }
    
    private void OnClickDone() {
        // Fade and input lock come before the scene load is requested.
        PlayDisappearAni();
        DisableButtons();
        GamePlayingCtrl.GetInstance().LoadScene();
    }
    
    private void Hide() {
        UI_Manage.GetInstance().uiScreenEffect.HideScreenColor(ScreenColorEffect.Black_background);
    }
    
    public void StoreButtonClicked(UICoinAndDiamondButton whichClicked) {
        switch(whichClicked) {
        case UICoinAndDiamondButton.CoinClicked:
            // The button value tells WaitingAniFinish which store page to open.
            StartCoroutine("WaitingAniFinish", FighitingLoseButtons.Coin);
            break;
        case UICoinAndDiamondButton.DiamandClicked:
            StartCoroutine("WaitingAniFinish", FighitingLoseButtons.Diamand);
            break;
        }
    }
    
    void WaitingAniFinish(FighitingLoseButtons button) {
        switch(button) {
        case FighitingLoseButtons.Diamand:
            // All panel input is locked first; the store learns who called it and which page to
            // show through static fields set before the show message.
            DisableButtons();
            
            UI_Store.whichCall = WhichCallStore.FightingLose;
            UI_Store.currentStoreShow = StoreShow.Diamond;
            UI_Manage.GetInstance().HandleMessage(UI_Manage_Message.UMM_Store_Show);
            break;
        case FighitingLoseButtons.Coin:
            DisableButtons();
            
            UI_Store.whichCall = WhichCallStore.FightingLose;
            UI_Store.currentStoreShow = StoreShow.Coin;
            UI_Manage.GetInstance().HandleMessage(UI_Manage_Message.UMM_Store_Show);
            break;
        }
    }
    
    public void PlayDisappearAni() {
        AndroidUnityInteract.hideFullScreenSmall();
        isDisappear = true;
        tweenAlpha.enabled = true;
        tweenAlpha.PlayReverse();
    }
    
    public void PlayAppearAni() {
        isDisappear = false;
        tweenAlpha.enabled = true;
        tweenAlpha.PlayForward();
        tweenAlpha.ResetToBeginning();
    }
    
    public void FinishDisappear() {
        // Only a finished fade-out turns the screen off; a finished fade-in just stops the tween.
        if(isDisappear) {
            tweenAlpha.enabled = false;
            gameObject.SetActiveRecursively(false);
        } else {
            tweenAlpha.enabled = false;
        }
    }
}
