/*
 * Shows the random drop item on the lose screen and reports the Continue press back to
 * UI_FightingLoseMasterCtrl. Show fills the name label and sprite from dropItemsType and
 * dropItemsID, enables input and fades in. Continue, Escape or any new touch reports
 * Continue_Drop, after which the master disables input here, fades this panel out and shows the
 * coin panel. The tween-finished callback registered in Awake deactivates the panel only after a
 * fade-out.
 */
using UnityEngine;

public class UI_FightingLoseGetTrophy : MonoBehaviour {
    
    public UIButton buttonContinue;
    public UILabel trophyName;
    public UISprite trophySprite;
    public UISprite trophyBack;
    
    public UIAtlas atlasWeapon;
    public UIAtlas atlasGemPotion;
    
    public TweenAlpha tweenAlpha;
    public UILabel X1;
    
    [HideInInspector]
    public UI_FightingLoseMasterCtrl uiFightingLoseCtrl;
    
    FightingRewardInfo fightingRewardInfo;
    
    bool inputEnable = true;
    /// <summary>
    /// Records which fade last started, so FinishDisappear knows whether to turn the panel off.
    /// </summary>
    bool isDisappear = true;
    // Use this for initialization
    void Awake() { EventDelegate.Add(tweenAlpha.onFinished, FinishDisappear); }
    void Start () {
        UIEventListener.Get(buttonContinue.gameObject).onClick = ButtonOnClicked;
        
    }
    
    // Update is called once per frame
    void Update () {
        // DisableButtons clears this, so one press cannot be reported twice during the fade-out.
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
        
        uiFightingLoseCtrl = uiParent;
        
        fightingRewardInfo = _fightingRewardInfo;
        
        // Everything is switched on, then the backing and x1 label are hidden until a case below
        // needs them.
        gameObject.SetActiveRecursively(true);
        trophyBack.gameObject.SetActiveRecursively(false);
        X1.gameObject.SetActiveRecursively(false);
        
        // Cleared first so a drop type outside the switch leaves no stale name; the sprite keeps
        // its previous image then.
        trophyName.text = string.Empty;
        
        switch(fightingRewardInfo.dropItemsType) {
        case RewardType.Weapon:
            trophyName.text = WeaponLoad.GetWeapInfo(fightingRewardInfo.dropItemsID).name;
            trophySprite.atlas = atlasWeapon;
            // dropItemsID is used directly as an index into the sprite-name array and must be
            // within its range.
            trophySprite.spriteName = ResourceString.UIEquipmentsSpriteName[fightingRewardInfo.dropItemsID];
            trophySprite.MakePixelPerfect();
            break;
        case RewardType.Coins:
            trophyBack.gameObject.SetActiveRecursively(true);
			
            trophyName.text = "Coin";
            trophySprite.atlas = atlasGemPotion;
			trophySprite.spriteName = "Coin";
            trophySprite.MakePixelPerfect();
            break;
        case RewardType.Diamond:
            trophyBack.gameObject.SetActiveRecursively(true);
			
            trophyName.text = "Diamond";
            trophySprite.atlas = atlasGemPotion;
			trophySprite.spriteName = "Diamond";
            trophySprite.MakePixelPerfect();
            break;
        case RewardType.Gem:
            // Gems show both extras, potions only x1, coins and diamonds only the backing, weapons
            // neither.
            X1.gameObject.SetActiveRecursively(true);
            trophyBack.gameObject.SetActiveRecursively(true);
			
            trophyName.text = GemInfoLoad.GetGemInfo(fightingRewardInfo.dropItemsID).name;
            trophySprite.atlas = atlasGemPotion;
            trophySprite.spriteName = ResourceString.UIGemSpriteName[fightingRewardInfo.dropItemsID];
            trophySprite.MakePixelPerfect();
            break;
        case RewardType.Potion:
            X1.gameObject.SetActiveRecursively(true);
            
            trophyName.text = PotionLoad.GetPotionInfo(fightingRewardInfo.dropItemsID).name;
            trophySprite.atlas = atlasGemPotion;
            trophySprite.spriteName = ResourceString.UIPotionSpriteName[fightingRewardInfo.dropItemsID];
            trophySprite.MakePixelPerfect();
            break;
        }
        
        
        EnableButtons();
		
        PlayAppearAni();
    }
    
    public void ButtonOnClicked(GameObject button) {
        if(buttonContinue.gameObject == button) {
            uiFightingLoseCtrl.ButtonOnClicked(FighitingLoseButtons.Continue_Drop);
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
        // Resetting after PlayForward makes the fade-in start from its beginning even when the
        // tween was mid-run.
        tweenAlpha.ResetToBeginning();
    }
    
    public void FinishDisappear() {
        // A finished fade-out turns the whole panel off; a finished fade-in only stops the tween.
        if(isDisappear) {
            tweenAlpha.enabled = false;
            gameObject.SetActiveRecursively(false);
        } else {
            tweenAlpha.enabled = false;
        }
    }
}
