/*
 * Displays one gem fusion slot that is currently fusing. Show loads the slot's gem ID, level and
 * start time from GameDataSave by index and sets the sprites and cost, and Update refreshes the
 * countdown every half second. When the time is up, or the player pays to finish now,
 * UpgradeSuccess grants the upgraded gem and clears the slot's fusing flag. It then refreshes the
 * owning item, or sends the window back to single fusion when no slot is fusing. The owning item
 * set in Show is the route to the wider UI, so Show must run first.
 */
using UnityEngine;

public class UI_WeaponGemFusionFusingUnLock : MonoBehaviour {

    private UI_WeaponGemFusionFusingItem uiFusingItem;

    /// <summary>
    /// Slot position in the GameDataSave fusing arrays; -1 until Show sets it.
    /// </summary>
    public int index = -1;
    public int gemID;
    public GemLevel gemLevel;
    
    /// <summary>
    /// Cost of finishing early; with these values BuyFinishFusing reads and deducts gold, and
    /// UpdateState shows the coin sprite.
    /// </summary>
    private PriceType priceType = PriceType.Gold;
    private int price = 1000;

    /// <summary>
    /// Total fusing duration shared by all slots: 18000 s, that is 5 hours, which the countdown
    /// shows as 05:00:00 at the start.
    /// </summary>
    public static long fusingTimeSeconds = 18000;
    private long startTime;

    public UIButton buttonFinishNow;
    public UIButton buttonClosed;


    public UILabel labelCost;
    public UISprite spriteCost;

    public UISlider currentProgress;
    public UISprite spritGem1;
    public UISprite spritGem2;
    public UISprite spritGem3;
    public UILabel minuteTime;
    public UILabel hourTime;
    public UILabel secondTime;

    /// <summary>
    /// Set once the bag-full hint has shown, so the half-second completion retries from
    /// UpdateProgress do not repeat it; Show resets it.
    /// </summary>
    private bool hasShowGemFull;

    private FlexibleRealTimeRegulator timeRegular = new FlexibleRealTimeRegulator();

	// Use this for initialization
	void Start () {
		UIEventListener.Get(buttonFinishNow.gameObject).onClick = ButtonOnClicked;
        UIEventListener.Get(buttonClosed.gameObject).onClick = ButtonOnClicked;

	}

    /// <summary>
    /// ResetPeriodTime(0.5f) re-arms the regulator each time it ends, so UpdateProgress runs about
    /// twice a second rather than every frame.
    /// </summary>
    void Update() {
        if(timeRegular.IsTimeEnd()) {
            timeRegular.ResetPeriodTime(0.5f);
			UpdateProgress();
		}
	}

    private void ButtonOnClicked(GameObject button) {
        if(button == buttonFinishNow.gameObject) {
            BuyFinishFusing();
			AudioController.GetInstance().PlaySound(AudioName.SFX_button_click);
        } else if(button == buttonClosed.gameObject) {
			AudioController.GetInstance().PlaySound(AudioName.SFX_button_click);
            uiFusingItem.uiList.uiGemFusion.GemFusionClosedClicked();
        }
    }

    public void Show(int _index, UI_WeaponGemFusionFusingItem _uiFusingItem) {
        hasShowGemFull = false;
		// A fresh regulator for each Show replaces one that UpgradeSuccess may have disabled for
		// an earlier gem.
		timeRegular = new FlexibleRealTimeRegulator();
		timeRegular.ResetPeriodTime(0.5f);
		index = _index;
        uiFusingItem = _uiFusingItem;
        gemID = (int)(GameDataSave.Gem_Fusing_ID[index]);
        gemLevel = (GemLevel)(GameDataSave.Gem_Fusing_Level[index]);
        startTime = (long)(GameDataSave.Gem_Fusing_Start_Time[index]);
        gameObject.SetActiveRecursively(true);
        UpdateState(gemID, gemLevel);
    }

    public void UpdateState(int gemID, GemLevel gemLevel) {
        // Rare gems show their own sprite in the first slot and a fixed per-type sprite in the
        // other two; every other level shows the same gem sprite three times.
        switch(gemLevel) {
            case GemLevel.RareGem:
                MyGemInfo gemInfo1 = GemInfoLoad.GetMyRareGemInfo(gemID);
                spritGem1.spriteName = ResourceString.UIGemSpriteName[gemInfo1.ID];
				switch(gemInfo1.gemType) {
				case GemType.Warrior:
					spritGem2.spriteName = ResourceString.UIGemSpriteName[40040001];
					spritGem3.spriteName = ResourceString.UIGemSpriteName[40040001];
					break;
				case GemType.Guard:
					spritGem2.spriteName = ResourceString.UIGemSpriteName[40040002];
					spritGem3.spriteName = ResourceString.UIGemSpriteName[40040002];
					break;
				case GemType.Life:
					spritGem2.spriteName = ResourceString.UIGemSpriteName[40040003];
					spritGem3.spriteName = ResourceString.UIGemSpriteName[40040003];
					break;
				}
                break;
            default:
                spritGem1.spriteName = ResourceString.UIGemSpriteName[gemID];
				spritGem2.spriteName = ResourceString.UIGemSpriteName[gemID];
				spritGem3.spriteName = ResourceString.UIGemSpriteName[gemID];
                break;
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

		UpdateProgress();
    }

    public void UpdateProgress() {
        // Example: 9000 s elapsed gives progress 9000 / 18000 = 0.5 with 9000 s remaining.
        long lapsTime = AssistCal.GetCurrenySeconds() - startTime;
        // Once the time is up, UpgradeSuccess is tried on every refresh; if the bag is full it
        // returns early and the next tick tries again.
        if(lapsTime >= fusingTimeSeconds) {
            UpgradeSuccess();

            hourTime.text = "00";
            minuteTime.text = "00";
            secondTime.text = "00";
          
            currentProgress.value = 1.0f;
            return;
        }
        currentProgress.value = (float)lapsTime / (float)fusingTimeSeconds;
        long RemainTimePeriod = fusingTimeSeconds - lapsTime;
        if(RemainTimePeriod < 0) {
            RemainTimePeriod = 0;
        }

        // Example: 3725 s left gives hour 1, minute (3725 % 3600) / 60 = 2 and second 5, shown
        // zero-padded as 01:02:05.
        long hour = RemainTimePeriod / 3600;
        long minute = (RemainTimePeriod % 3600) / 60;
        long second = RemainTimePeriod % 60;
        if(hour < 10) {
            hourTime.text = "0" + hour;
        } else {
            hourTime.text = "" + hour;
        }

        if(minute < 10) {
            minuteTime.text = "0" + minute;
        } else {
            minuteTime.text = "" + minute;
        }

        if(second < 10) {
            secondTime.text = "0" + second;
        } else {
            secondTime.text = "" + second;
        }
    }

    public void EnableButtons() {
		buttonFinishNow.isEnabled = true;

    }

    public void DisableButtons() {
        buttonFinishNow.isEnabled = false;
    }

    /// <summary>
    /// Checks the balance first and sends the player to the store if it is short. It then refuses
    /// while the gem bag is full, so nothing is charged for a gem that cannot be added, and deducts
    /// only after both checks pass.
    /// </summary>
    public void BuyFinishFusing() {
        int currentPoint = 0;
        switch(priceType) {
            case PriceType.Gold:
                currentPoint = GameDataSave.ReadGoldNumber();
			if(currentPoint < price) {
                    uiFusingItem.uiList.uiGemFusion.uiWeaponMain.StoreButtonClicked(UICoinAndDiamondButton.CoinClicked);
                    return;

                } else {
                	if(AssistCal.IsGemBagsFull()) {
                        UI_Manage.GetInstance().uiWordsHints.PlayDisappearAni(UIString.WeaponMainHints[0]);
                    	return;
                  	}
				
                    GameDataSave.SaveGoldNumber(currentPoint - price);
                }
                break;
            case PriceType.Diamond:
                currentPoint = GameDataSave.ReadDiamondNumber();
                if(currentPoint < price) {
                    uiFusingItem.uiList.uiGemFusion.uiWeaponMain.StoreButtonClicked(UICoinAndDiamondButton.DiamandClicked);
                    return;

                } else {
                	if(AssistCal.IsGemBagsFull()) {
                        UI_Manage.GetInstance().uiWordsHints.PlayDisappearAni(UIString.WeaponMainHints[0]);
                    	return;
                  	}
                    GameDataSave.SaveDiamondNumber(currentPoint - price);
                }
                break;
        }
    
        // Because the bag was just checked, the bag check in UpgradeSuccess passes and the gem is
        // granted at once, whatever time remains.
        UpgradeSuccess();

	}

    // 按下之后成功升级
    private void UpgradeSuccess() {
        // Completion waits while the bag is full: the slot stays fusing and nothing is granted.
        if(AssistCal.IsGemBagsFull()) {
            if(!hasShowGemFull) {
                hasShowGemFull = true;
                UI_Manage.GetInstance().uiWordsHints.PlayDisappearAni(UIString.WeaponMainHints[0]);
            }
            return;
        }

		GameDataSave.AddDialyTaskGemFusion();
		GameDataSave.AddAchievementGemFusion();

        timeRegular.DisableRegulator();

		UI_Manage.GetInstance().uiWordsHints.PlayDisappearAni(UIString.WeaponMainHints[4]);
        
		UpgradeGem();
		// Runs after UpgradeGem has saved the new gem, so the refreshed bag includes it.
		uiFusingItem.uiList.uiGemFusion.uiWeaponMain.uiWeaponInfo.uiWeaponGenBag.UpdateGemBags();
		uiFusingItem.uiList.uiGemFusion.uiWeaponMain.uiWeaponInfo.uiWeaponGenBag.PlayLastGemsEffect();


		UI_Manage.GetInstance().uiCoinAndDiamond.UpdateMoney();
		UI_Manage.GetInstance().uiWeaponMainCreator.UpdateMoney();

		// Clearing and saving the flag frees this slot before the loop below checks whether any of
		// the three slots is still fusing.
		GameDataSave.GemIsFusing[index] = false;
		GameDataSave.SaveGemIsFusing();

		bool showList = false;
        for(int i = 0; i < 3; ++i) {
            if(GameDataSave.GemIsFusing[i]) {
				showList = true;
				break;
			}
		}

		// If another slot is still fusing, the owning item redraws; otherwise the window switches
		// to the single-fusion view for slot 0.
		if(showList) {
			uiFusingItem.UpdateState();
		} else {
            uiFusingItem.uiList.uiGemFusion.SetCurrentShow(weaponGemFusionShow.singleFusion, 0);
		}

    }

	/// <summary>
	/// Applies the fusion result by level. A Sovereign gem becomes the rare gem at
	/// UIGemUpgradID[gemID] and is stored as the player's rare gem. A rare gem gains one step of
	/// defense, HP or attack for its type, capped at the ParamLoader maximum. Any other level adds
	/// the gem at UIGemUpgradID[gemID] to the owned gems.
	/// </summary>
	private void UpgradeGem() {
		int upgradeID = 0;
		switch(gemLevel) {
		case GemLevel.Sovereign:
            AndroidUnityInteract.FlurryTouched(AndroidUnityInteract.FlurryType.Fuse, gemID);
			AudioController.GetInstance().PlaySound(AudioName.SFX_gem_rareFinish);
			upgradeID = ResourceString.UIGemUpgradID[(int)gemID];
            MyGemInfo rareGemInfoNew = new MyGemInfo(GemInfoLoad.GetGemInfo(upgradeID));
            AssistCal.SetAndSaveWeaponOwneds(rareGemInfoNew, rareGemInfoNew.MyID);
            GemInfoLoad.SetMyRareGemInfo(rareGemInfoNew);
			GameDataSave.SaveAchievementFusionRareGem(upgradeID);
			break;
		case GemLevel.RareGem:
            AudioController.GetInstance().PlaySound(AudioName.SFX_gem_rareFinish);
            MyGemInfo myRareGemInfo = GemInfoLoad.GetMyRareGemInfo(gemID);
			switch(myRareGemInfo.gemType) {
			case GemType.Guard:
                AndroidUnityInteract.FlurryTouched(AndroidUnityInteract.FlurryType.Fuse, 40050002);  // 新武器合成防御
				myRareGemInfo.currentDefense += ParamLoader.upgradeDefense;
				myRareGemInfo.currentDefense = Mathf.Min(myRareGemInfo.currentDefense, ParamLoader.MaxDefense);
				break;
			case GemType.Life:
                AndroidUnityInteract.FlurryTouched(AndroidUnityInteract.FlurryType.Fuse, 40050003);  // 新武器合成生命
				myRareGemInfo.currentHp += ParamLoader.upgradeHp;
				myRareGemInfo.currentHp = Mathf.Min(myRareGemInfo.currentHp, ParamLoader.MaxHp);
				break;
			case GemType.Warrior:
                AndroidUnityInteract.FlurryTouched(AndroidUnityInteract.FlurryType.Fuse, 40050001);  // 新武器合成攻击
				myRareGemInfo.currentAttack += ParamLoader.upgradeAttack;
				myRareGemInfo.currentAttack = Mathf.Min(myRareGemInfo.currentAttack, ParamLoader.MaxAttack);
				break;
			}
            // The changed rare gem is written back to both GemInfoLoad and the saved owned list.
            GemInfoLoad.SetMyRareGemInfo(myRareGemInfo);
            AssistCal.SetAndSaveWeaponOwneds(myRareGemInfo, myRareGemInfo.MyID);
			break;
		default:
            AndroidUnityInteract.FlurryTouched(AndroidUnityInteract.FlurryType.Fuse, gemID);  // 常见宝石合成新宝石
			AudioController.GetInstance().PlaySound(AudioName.SFX_gem_normalFinish);
			upgradeID = ResourceString.UIGemUpgradID[gemID];
            AssistCal.SetAndSaveWeaponOwneds(GemInfoLoad.GetGemInfo(upgradeID), upgradeID);
			break;
		}
	}
}
