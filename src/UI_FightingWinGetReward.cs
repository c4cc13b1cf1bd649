/*
 * Shows the fixed reward item of a reward level, taken from rewardItemsType and rewardItems, as an
 * icon, a name and an optional background and X1 label. It reports Continue_Reward to
 * UI_FightingWinCtrl. While input is enabled, Escape or any new touch of the first finger also
 * counts as Continue. Its TweenAlpha fades in on Show and out when the parent calls
 * PlayDisappearAni, and isDisappear tells the shared finish callback which fade ended.
 */
using UnityEngine;

public class UI_FightingWinGetReward : MonoBehaviour {
    public UIButton buttonContinue;

    public UILabel  trophyName;
    public UISprite trophySprite;
    public UISprite trophyBack;
    public UIAtlas atlasWeapon;
    public UIAtlas atlasGemPotion;
    public TweenAlpha tweenAlpha;
    public UILabel X1;

    [HideInInspector]
    public UI_FightingWinCtrl uiFightingWinCtrl;

    FightingRewardInfo fightingRewardInfo;

    /// <summary>
    /// Starts true. DisableButtons clears it so taps during the fade-out do not send Continue
    /// again.
    /// </summary>
    bool inputEnable = true;
    bool isDisappear = true;

	// Use this for initialization
	void Awake() { EventDelegate.Add(tweenAlpha.onFinished, FinishDisappear); }
	void Start () {
        UIEventListener.Get(buttonContinue.gameObject).onClick = ButtonOnClicked;
	}

    // Update is called once per frame
    void Update ()
    {
        if (!inputEnable)
        {
            return;
        }

        if (Input.GetKeyDown(KeyCode.Escape))
        {
            ButtonOnClicked(this.buttonContinue.gameObject);
        }
        else if (Input.touchCount > 0)
        {
            // A tap anywhere on screen advances, not just on the button. Only touch 0 in its Began
            // phase counts, so a held finger fires once.
            if (Input.GetTouch(0).phase == TouchPhase.Began)
            {
                ButtonOnClicked(this.buttonContinue.gameObject);
            }
        }
	}

    public void Show(UI_FightingWinCtrl uiParent,FightingRewardInfo _fightingRewardInfo)
    {
        this.uiFightingWinCtrl = uiParent;
        this.fightingRewardInfo = _fightingRewardInfo;

        this.gameObject.SetActiveRecursively(true);
        // The background, X1 label and name are reset before the switch, and each case turns on
        // only what its type needs. A type with no case leaves the name empty and the sprite
        // showing its previous icon.
        this.trophyBack.gameObject.SetActiveRecursively(false);
        this.X1.gameObject.SetActiveRecursively(false);
        this.trophyName.text = string.Empty;

        switch (fightingRewardInfo.rewardItemsType)
        {
            case RewardType.Weapon:
                // Weapons use the weapon atlas. rewardItems is both the id for WeaponLoad and the
                // index into UIEquipmentsSpriteName.
                this.trophyName.text = WeaponLoad.GetWeapInfo(fightingRewardInfo.rewardItems).name;  
                this.trophySprite.atlas = atlasWeapon;
                this.trophySprite.spriteName = ResourceString.UIEquipmentsSpriteName[fightingRewardInfo.rewardItems];
                // MakePixelPerfect resizes the sprite to the native size of the newly chosen atlas
                // sprite.
                this.trophySprite.MakePixelPerfect();
                break;
                
            case RewardType.Coins:
                this.trophyBack.gameObject.SetActiveRecursively(true);
                this.trophyName.text = "Coin";
                this.trophySprite.atlas = atlasGemPotion;
                this.trophySprite.spriteName = "Coin";
                this.trophySprite.MakePixelPerfect();
                break;
            case RewardType.Diamond:
                this.trophyBack.gameObject.SetActiveRecursively(true);
                this.trophyName.text = "Diamond";
                this.trophySprite.atlas = atlasGemPotion;
                this.trophySprite.spriteName = "Diamond";
                this.trophySprite.MakePixelPerfect();
                break;
            case RewardType.Gem:
                // Gems and potions show the X1 label, but only gems also get the background.
                this.X1.gameObject.SetActiveRecursively(true);
                this.trophyBack.gameObject.SetActiveRecursively(true);
                this.trophyName.text = GemInfoLoad.GetGemInfo(fightingRewardInfo.rewardItems).name;  
                this.trophySprite.atlas = atlasGemPotion;
                this.trophySprite.spriteName = ResourceString.UIGemSpriteName[fightingRewardInfo.rewardItems]; 
                this.trophySprite.MakePixelPerfect();
                break;
            case RewardType.Potion:
                this.X1.gameObject.SetActiveRecursively(true);
                this.trophyName.text = PotionLoad.GetPotionInfo(fightingRewardInfo.rewardItems).name;          
                this.trophySprite.atlas = atlasGemPotion;
                this.trophySprite.spriteName = ResourceString.UIPotionSpriteName[fightingRewardInfo.rewardItems]; 
                this.trophySprite.MakePixelPerfect();
                break;
        }

        
        // Buttons come on before the fade-in, so Escape or a touch can continue while the panel is
        // still appearing.
        EnableButtons();
        PlayAppearAni();
    }

    public void ButtonOnClicked(GameObject button)
    {
        if (this.buttonContinue.gameObject == button)
        {
            // The parent fades this panel out and then shows either the trophy panel or the coins
            // panel.
            uiFightingWinCtrl.ButtonOnClicked(FighitingWinButtons.Continue_Reward);
        }
    }


    public void EnableButtons()
    {
        inputEnable = true;
        buttonContinue.isEnabled = true;
    }
    public void DisableButtons()
    {
        inputEnable = false;
        buttonContinue.isEnabled = false;
    }

    public void PlayDisappearAni()
    {
        this.isDisappear = true;
        tweenAlpha.enabled = true;
        this.tweenAlpha.PlayReverse();
    }

    public void PlayAppearAni()
    {
        this.isDisappear = false;
        tweenAlpha.enabled = true;
        this.tweenAlpha.PlayForward();
        this.tweenAlpha.ResetToBeginning();
    }

    public void FinishDisappear()
    {
        // onFinished fires after both fades, and only the fade-out deactivates the panel.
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
