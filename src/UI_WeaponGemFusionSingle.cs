/*
 * Runs the three-slot gem fusion window. Show activates it, fades it in, restores each slot item
 * from the saved GemFusion1 arrays and shows the cost. Pressing fusion validates the three gems
 * and charges gold, then records slot index as fusing with its gem ID, level and start time,
 * clears the slots and switches to the fusing view. Failed checks open a one-button confirmation
 * whose callback re-enables the main buttons. The tween-finished flag enables buttons after the
 * fade-in and deactivates the panel after the fade-out.
 */
using UnityEngine;

public class UI_WeaponGemFusionSingle : MonoBehaviour {

    private UI_WeaponGemFusion uiWeaponGemFusion;
    public UI_WeaponGemFusionSingleItem[] uiGemItems;

    public UIButton buttonFusion;
    public UIButton buttonClose;

    /// <summary>
    /// Target slot in the GameDataSave fusing arrays; supplied by Show and used when fusion starts.
    /// </summary>
    public int index;    

    private PriceType priceType = PriceType.Gold;
    private int price = 200;

    public UILabel labelCost;
    public UISprite spriteCost;

    public TweenAlpha tweenAlpha;
    private bool enableFinishFunc = false;

    /// <summary>
    /// Hint kinds; ShowHints maps them to text index 3 and 4.
    /// </summary>
    private enum WindowHintsType {
		MustThreeSameGems = 0,
		RareGem,
	}

	// Use this for initialization
	void Start () {
        UIEventListener.Get(buttonFusion.gameObject).onClick = ButtonOnClicked;
        UIEventListener.Get(buttonClose.gameObject).onClick = ButtonOnClicked;
        EventDelegate.Add(tweenAlpha.onFinished, InFinished);
	}

    // 显示界面和宝石，以及宝石选择可选
    public void Show(UI_WeaponInfoGemBag uiGembag, UI_WeaponGemFusion _uiWeaponGemFusion, int _index) {
        if(!gameObject.active) {
			gameObject.SetActiveRecursively(true);
			PlayInAnimation();
		}
        index = _index;
        uiWeaponGemFusion = _uiWeaponGemFusion;
        // Reloads the saved slot contents first, so each item receives the stored has-gem flag and
        // gem ID for its position.
        GameDataSave.ReadGemFusionHasGems();
        for(int i = 0; i < uiGemItems.Length; ++i) {
            uiGemItems[i].Show(uiWeaponGemFusion, uiGembag, GameDataSave.GemFusion1HasGem[i], (int)(GameDataSave.GemFusion1IDs[i]), i);
        }

        labelCost.text = "" + price;

        switch(priceType) {
            case PriceType.Diamond:
                spriteCost.spriteName = "Diamond";
                break;
            case PriceType.Gold:
                spriteCost.spriteName = "Coin";
                break;
        }

    }

    public void EnableButtons() {
        buttonFusion.isEnabled = true;
        buttonClose.isEnabled = true;
    }

    public void DisableButtons() {
        buttonFusion.isEnabled = false;
        buttonClose.isEnabled = false;
    }

    private void ButtonOnClicked(GameObject button) {
        if(button == buttonFusion.gameObject) {
			AudioController.GetInstance().PlaySound(AudioName.SFX_gem_beginFuse);
            ClickedFusion(index);
        } else if(button == buttonClose.gameObject) {
			AudioController.GetInstance().PlaySound(AudioName.SFX_button_click);
            uiWeaponGemFusion.GemFusionClosedClicked();
        }
    }

    // 点击合成按钮在这里控制每种技能技能要多少钱，是否能够进行合成
    private void ClickedFusion(int index) {
        // Every slot must hold a gem before any type or level rule is checked.
        for(int c = 0; c < uiGemItems.Length; ++c ) {
            if(!uiGemItems[c].hasEquipedGem) {
                ShowHints(WindowHintsType.MustThreeSameGems);
                return;
            }
        }

        GemInfo[] gemInfo = new GemInfo[3];
        int rareGemCount = 0;
        int indexHasRareGem = 0;
		// Loads all three infos and counts rare gems; indexHasRareGem ends as the last rare slot,
		// which is the only one when the count is 1.
		for(int p = 0; p < 3; ++p) {
			gemInfo[p] = GemInfoLoad.GetGemInfo(uiGemItems[p].gemID);
			if(gemInfo[p].gemLevel == GemLevel.RareGem) {
				rareGemCount++;
				indexHasRareGem = p;
			}
		}
		
		if(rareGemCount > 1) {
			ShowHints(WindowHintsType.RareGem);
			return;
		} else if(rareGemCount == 1) {
			for(int q = 0; q < 3; ++q) {
				if(q != indexHasRareGem) {
					if((gemInfo[indexHasRareGem].gemType != gemInfo[q].gemType) || gemInfo[q].gemLevel != GemLevel.Sovereign) {
						ShowHints(WindowHintsType.RareGem);
						return;
					}
				}
				MyGemInfo rareGemInfo2 = GemInfoLoad.GetMyRareGemInfo(gemInfo[indexHasRareGem].MyID);
				if(rareGemInfo2.IsReachTop()) {
					UI_Manage.GetInstance().uiWordsHints.PlayDisappearAni(UIString.WeaponMainHints[3]);
				    return;
				}
			}
		} else {
			// Without a rare gem all three must share type and level; Crit and Avoid gems cannot
			// be fused further at Sovereign level.
			for(int s = 1; s < 3; ++s) {
				if((gemInfo[0].gemType != gemInfo[s].gemType) || (gemInfo[0].gemLevel != gemInfo[s].gemLevel)) {
					ShowHints(WindowHintsType.MustThreeSameGems);
					return;
				}
			}

			if(gemInfo[0].gemType == GemType.Crit || gemInfo[0].gemType == GemType.Avoid) {
				if(gemInfo[0].gemLevel == GemLevel.Sovereign) {
					UI_Manage.GetInstance().uiWordsHints.PlayDisappearAni(UIString.WeaponMainHints[3]);
				    return;
				}
			} 
		}
        
        // Gold is deducted only after every rule passes; short funds open the store and leave the
        // slots untouched.
        int currentPoint = 0;
        switch(priceType) {
            case PriceType.Gold:
                currentPoint = GameDataSave.ReadGoldNumber();
                if(currentPoint < price) {
                    uiWeaponGemFusion.uiWeaponMain.StoreButtonClicked(UICoinAndDiamondButton.CoinClicked);
                    return;

                } else {
                    GameDataSave.SaveGoldNumber(currentPoint - price);
                }
                break;
            case PriceType.Diamond:
                currentPoint = GameDataSave.ReadDiamondNumber();
                if(currentPoint < price) {
                    uiWeaponGemFusion.uiWeaponMain.StoreButtonClicked(UICoinAndDiamondButton.DiamandClicked);
                    return;

                } else {
                    GameDataSave.SaveDiamondNumber(currentPoint - price);
                }
                break;
        }

		GameDataSave.GemIsFusing[index] = true;
		GameDataSave.SaveGemIsFusing();

        // A rare fusion records the rare gem's MyID with level RareGem, which
        // UI_WeaponGemFusionFusingUnLock reads back to choose the upgrade path; otherwise the
        // first gem's ID and level stand for all three.
        if(rareGemCount > 0) {
			GameDataSave.Gem_Fusing_ID[index] = gemInfo[indexHasRareGem].MyID;
			GameDataSave.Gem_Fusing_Level[index] = GemLevel.RareGem;
        } else {
            GameDataSave.Gem_Fusing_ID[index] = gemInfo[0].ID;
			GameDataSave.Gem_Fusing_Level[index] = gemInfo[0].gemLevel;
        }
        GameDataSave.SaveGemFusingID();
		GameDataSave.Gem_Fusing_Start_Time[index] = AssistCal.GetCurrenySeconds();
		GameDataSave.SaveGemFusingStartTime();

        // Both the in-memory flags and the saved slot state are cleared, so reopening the window
        // starts empty.
        ClearItems();
        GameDataSave.ClearGemFusionHasGems();
        uiWeaponGemFusion.SetCurrentShow(weaponGemFusionShow.FusionFusing, null);
		UI_Manage.GetInstance().uiCoinAndDiamond.UpdateDirectly();
		UI_Manage.GetInstance().uiWeaponMainCreator.UpdateMoney();

    }

	private void ShowHints(WindowHintsType type) {
		int index = 0;
		switch(type) {
		case WindowHintsType.MustThreeSameGems:
			index = 3;
			break;
		case WindowHintsType.RareGem:
			index = 4;
			break;
		}
		
		WindowConfirmationPara para = new WindowConfirmationPara();
		para.titleIndex = index;
		para.infoIndex = index;
		para.buttonOkIndex = index;
		para.ButtonListener = ClickedConfirmButton;
		
		// Main buttons stay disabled while the confirmation is open; ClickedConfirmButton
		// re-enables them whichever button is pressed.
		uiWeaponGemFusion.uiWeaponMain.DisableButtons();
		UI_Manage.GetInstance().uiWindowConfirm.Show(WindowConfirmationShowType.OneButtons, para);
	}
	
	/// Confirmation Callback function
	public void ClickedConfirmButton(WindowConfirmationButtons button) {
		uiWeaponGemFusion.uiWeaponMain.EnableButtons();
	}

    /// <summary>
    /// Only clears the flags; the sprites update on the next Show.
    /// </summary>
    private void ClearItems() {
        for(int i = 0; i < uiGemItems.Length; ++i) {
            uiGemItems[i].hasEquipedGem = false;
        }
    }
    // 隐藏具体界面，其中包含Title
    public void Hide() {
        if(gameObject.active) {
			PlayOutAnimation();
		}
    }

     // Animatio!
	private void PlayInAnimation() {
        enableFinishFunc = true;
		tweenAlpha.enabled = true;
		tweenAlpha.PlayForward();
		tweenAlpha.ResetToBeginning();	
	}

	/// Animation callback function
	public void InFinished() {
        if(enableFinishFunc) {
            EnableButtons();
        } else {
            gameObject.SetActiveRecursively(false);
        }
	}

	private void PlayOutAnimation() {
        enableFinishFunc = false;
		tweenAlpha.enabled = true;
		tweenAlpha.PlayReverse();
	 }
}
