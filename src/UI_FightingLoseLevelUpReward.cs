/*
 * Shows the level-up panel on the lose screen: the new level, one currency bonus and a skill-point
 * bonus, then reports Continue_LevelUp to the master controller. Show fills the labels, enables
 * input and fades in. The tween-finished callback plays the level-up sound when the fade-in ends
 * and deactivates the panel when a fade-out ends.
 */
using UnityEngine;

public class UI_FightingLoseLevelUpReward : MonoBehaviour {
    
    public UIButton buttonContinue;
    public UILabel LevelUpNumber;
    public UILabel rewardSkillNumber;
    public UISprite rewardCoinSprite;
    public UILabel rewardCoinNumber;
    public TweenAlpha tweenAlpha;
    
    [HideInInspector]
    public UI_FightingLoseMasterCtrl uiFightingLoseCtrl;
    
    FightingRewardInfo fightingRewardInfo;
    
    bool inputEnable = true;
    bool isDisappear = true;
    
    // Use this for initialization
    void Awake() { EventDelegate.Add(tweenAlpha.onFinished, FinishDisappear); }
    void Start () {
        UIEventListener.Get(buttonContinue.gameObject).onClick = ButtonOnClicked;
    }
    
    // Update is called once per frame
    void Update () {
        // Cleared by DisableButtons so Continue is not reported again while the panel fades out.
        if(!inputEnable)
            return;
        if(Input.GetKeyDown(KeyCode.Escape)) {
            ButtonOnClicked(buttonContinue.gameObject);
        } else if(Input.touchCount > 0) { // hitting the screen
            if(Input.GetTouch(0).phase == TouchPhase.Began) {
                ButtonOnClicked(buttonContinue.gameObject);
            }
        }
    }
    
    public void Show(UI_FightingLoseMasterCtrl uiParent, FightingRewardInfo _fightingRewardInfo) {
        
        gameObject.SetActiveRecursively(true);
        uiFightingLoseCtrl = uiParent;
        
        fightingRewardInfo = _fightingRewardInfo;
        
        LevelUpNumber.text = "Level Up " + fightingRewardInfo.CurrentLevel.ToString();
        // Shown when neither currency bonus is positive; the icon then keeps whatever sprite it
        // already had.
        rewardCoinNumber.text = "+" + 0;
        
        if(fightingRewardInfo.levelUpAddCoin > 0) {
            rewardCoinSprite.spriteName = "Coin";
            rewardCoinSprite.MakePixelPerfect();
            rewardCoinNumber.text = "+" + fightingRewardInfo.levelUpAddCoin.ToString();
        }
        // Checked after coins, so when both bonuses are positive the diamond icon and amount
        // replace the coin ones in the single slot. Example: levelUpAddCoin 50 and
        // levelUpAddDiamond 2 shows Diamond and +2.
        if(fightingRewardInfo.levelUpAddDiamond > 0) {
            rewardCoinSprite.spriteName = "Diamond";
            rewardCoinSprite.MakePixelPerfect();
            rewardCoinNumber.text = "+" + fightingRewardInfo.levelUpAddDiamond.ToString();
        }
        // With no skill bonus the label is not reset and keeps its previous text.
        if(fightingRewardInfo.levelUpAddSkills > 0) {
            rewardSkillNumber.text = "SP +" + fightingRewardInfo.levelUpAddSkills.ToString();
        }
		
        
        EnableButtons();
        
        PlayAppearAni();
    }
    
    public void ButtonOnClicked(GameObject button) {
        if(buttonContinue.gameObject == button) {
            uiFightingLoseCtrl.ButtonOnClicked(FighitingLoseButtons.Continue_LevelUp);
        } 
    }
    
    public void EnableButtons() {
        inputEnable = true;
        buttonContinue.isEnabled = true;
    }
    
    public void DisableButtons() {
        inputEnable = false;
        buttonContinue.isEnabled = false;
    }
    
    public void PlayDisappearAni() {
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
        if(isDisappear) {
            tweenAlpha.enabled = false;
            gameObject.SetActiveRecursively(false);
        } else {
            // The sound is tied to the end of the fade-in, not to the Show call.
            AudioController.GetInstance().PlaySound(AudioName.SFX_level_up);// 播放音效
            tweenAlpha.enabled = false;
        }
    }
    
}
