/*
 * Final panel of the victory sequence. It fills in level, experience, coin and experience gains
 * and the earned stars from FightingRewardInfo, and shows the current gold and diamond balances.
 * It offers Continue, reported to the parent as Done, plus coin and diamond buttons that route to
 * the parent's store opening. Each frame, Update watches the Android-side small full-screen view,
 * keeps the buttons disabled while it shows and lets Escape close it. When the fade-in ends, the
 * panel enables its buttons and either shows the five-stars popup on the first win ever, tracked
 * in GameDataSave, or requests the Android-side views.
 */
using UnityEngine;

public class UI_FightingWinGetCoins : MonoBehaviour {
    public UIButton buttonContinue;
    public UIButton buttonDiamond;
    public UIButton buttonCoins;
    public UILabel labelCoins;
    public UILabel labelDiamond;

    public UI_FightingLevel_FiveStars uiFiveStars;

    public UISprite[] spriteStarsFront;//从小到大3个星星

    public UILabel labelCurrentLevel;
    public UILabel labelLevelUpNumber;
    public UILabel labelCurrentExp;
    public UISprite spriteCurrentExp;//型号是filled

    public UILabel CoinsBase;
    public UILabel CoinsAdd;
    public UILabel ExpBase;
    public UILabel ExpAdd;

    public UISprite spriteGetProps;
    public UILabel  labelGetProps;

    public GameObject trophyReward;
    public TweenAlpha tweenAlpha;

    [HideInInspector]
    public UI_FightingWinCtrl uiFightingWinCtrl;

    FightingRewardInfo fightingRewardInfo;

    /// <summary>
    /// Starts false and is set only by EnableButtons. DisableButtons leaves it unchanged.
    /// </summary>
    bool inputEnable;

    bool isDisappear = true;

	// Use this for initialization
	void Awake() { EventDelegate.Add(tweenAlpha.onFinished, FinishDisappear); }
	void Start () {
        UpdateMoney();
        // All three buttons share one handler, which tells them apart by GameObject identity.
        UIEventListener.Get(buttonContinue.gameObject).onClick = ButtonOnClicked;
        UIEventListener.Get(buttonDiamond.gameObject).onClick = ButtonOnClicked;
        UIEventListener.Get(buttonCoins.gameObject).onClick   = ButtonOnClicked;
	}

    public void Show(UI_FightingWinCtrl uiParent, FightingRewardInfo _fightingRewardInfo)
    {
        this.gameObject.SetActiveRecursively(true);

        this.uiFightingWinCtrl = uiParent;
        fightingRewardInfo = _fightingRewardInfo;

        InitState(fightingRewardInfo);

        EnableButtons();
        PlayAppearAni();

        // Hidden last so a popup left from an earlier Show does not cover the panel.
        // FinishDisappear may show it again once the fade-in completes.
        uiFiveStars.Hide();
    }

    // Update is called once per frame
    void Update() {
        // Until the first EnableButtons (inputEnable false), the buttons are enabled as soon as no
        // small full-screen view shows. After that, they are disabled for as long as the view
        // shows. In both states, Escape hides the view and re-enables the buttons.
        if (!this.inputEnable)
        {
            if(AndroidUnityInteract.isFullScreenSmallShowing())
            {
                if (Input.GetKeyDown(KeyCode.Escape)) {
                    AndroidUnityInteract.hideFullScreenSmall();
                    EnableButtons();
                }
            }
            else
            {
                EnableButtons();
            }
        }
        else
        {
            if(AndroidUnityInteract.isFullScreenSmallShowing())
            {
                DisableButtons();
                if (Input.GetKeyDown(KeyCode.Escape)) {
                    AndroidUnityInteract.hideFullScreenSmall();
                    EnableButtons();
                }
            }
            else
            {

            }
        }
    }
    
    public void InitState(FightingRewardInfo fightingRewardInfo)
    {
        trophyReward.SetActiveRecursively(false);

        // Example: CurrentLevel 5, LevelUp 2, currentExp 30 and NextExp 120 give the labels 5, 2Up
        // and 30/120.
        labelCurrentLevel.text = fightingRewardInfo.CurrentLevel.ToString();
        labelLevelUpNumber.text = fightingRewardInfo.LevelUp.ToString() + "Up";
        labelCurrentExp.text = fightingRewardInfo.currentExp.ToString() + "/" + fightingRewardInfo.NextExp.ToString(); 
        
        CoinsBase.text = "+"+fightingRewardInfo.CoinsBase.ToString();
        CoinsAdd.text = "+"+fightingRewardInfo.CoinsAdd.ToString();
        ExpBase.text = "+"+fightingRewardInfo.ExpBase.ToString();
        ExpAdd.text = "+"+fightingRewardInfo.ExpAdd.ToString();
        // All stars are hidden first so a previous count does not linger, then the next loop turns
        // on the first getStars sprites. For example, 2 lights indices 0 and 1. getStars must not
        // exceed spriteStarsFront.Length.
        for (int i = 0; i < spriteStarsFront.Length; i++) 
        {
            spriteStarsFront[i].gameObject.SetActiveRecursively(false);
        }
        for (int i = 0; i < fightingRewardInfo.getStars; i++) 
        {
            spriteStarsFront[i].gameObject.SetActiveRecursively(true);
        }
        
        if (fightingRewardInfo.NextExp>0) 
        {
            // Float division: 30/120 fills 0.25, where integer division would give 0. With NextExp
            // 0 or below, the fill keeps its previous value instead of dividing by zero.
            spriteCurrentExp.fillAmount = (float)fightingRewardInfo.currentExp / (float)fightingRewardInfo.NextExp;
        }
    }

    void ButtonOnClicked(GameObject button)
    {
	    // The feature view is hidden for any button, before the button is identified.
	    AndroidUnityInteract.hideFeatureView();

        if (buttonContinue.gameObject == button)
        {
            // Continue here ends the sequence, so it is reported as Done and the parent loads the
            // scene.
            uiFightingWinCtrl.ButtonOnClicked(FighitingWinButtons.Done);
        }
        else if (button == buttonCoins.gameObject)
        {
            StoreButtonClicked(UICoinAndDiamondButton.CoinClicked);
        }
        else if (button == buttonDiamond.gameObject)
        {
            StoreButtonClicked(UICoinAndDiamondButton.DiamandClicked);
        }
    }


    public void UpdateMoney()
    {
        this.labelCoins.text = GameDataSave.ReadGoldNumber().ToString();
        this.labelDiamond.text = GameDataSave.ReadDiamondNumber().ToString();
    }

    public void EnableButtons()
    {
        // Balances are reread on every enable, so the numbers are current whenever the buttons
        // come back.
        UpdateMoney();
        inputEnable = true;
        buttonContinue.isEnabled = true;
        buttonDiamond.isEnabled = true;
        buttonCoins.isEnabled = true;  
    }
    public void DisableButtons()
    {
        buttonContinue.isEnabled = false;
        buttonDiamond.isEnabled = false;
        buttonCoins.isEnabled = false;
    }


    public void StoreButtonClicked(UICoinAndDiamondButton whichClicked)
    {
        uiFightingWinCtrl.StoreButtonClicked(whichClicked);
    }

    public void PlayDisappearAni()
    {
        // Also hides the small full-screen view before fading out, as the parent does.
        AndroidUnityInteract.hideFullScreenSmall();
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
        if (isDisappear)
        {
             tweenAlpha.enabled = false;
            this.gameObject.SetActiveRecursively(false);
        }
        else
        {
             tweenAlpha.enabled = false;

            // After the fade-in, the buttons come on first. On the first win ever, the five-stars
            // popup appears with the buttons off, and the flag is saved so this branch is not
            // taken again. Otherwise the bottom-left feature view is requested, plus the small
            // full-screen view when the Android side reports it ready.
            EnableButtons();

            if(GameDataSave.ReadHaveShow5Stars() == false)
            {
                DisableButtons();
                uiFiveStars.Show();
                GameDataSave.SaveHaveShow5Stars(true); 
            }
            else
            {
                if(AndroidUnityInteract.isFullScreenSmallReady())
                {
	                AndroidUnityInteract.showFullScreenSmall(); 
				    AndroidUnityInteract.showFeatureView(AndroidUnityInteract.FeatureViewPosType.Bottom_Left_Short);
                }
                else
                {
				    AndroidUnityInteract.showFeatureView(AndroidUnityInteract.FeatureViewPosType.Bottom_Left_Short);
                }
            }
        }
    }
}
