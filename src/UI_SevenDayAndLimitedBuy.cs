/*
 * Runs a gift-pack screen with a bundles list, coin and diamond counters, and buttons that lead to
 * the store or back to the main menu. Show activates the panel, refreshes the money labels, locks
 * input and plays the in-tweens. The tweenTop finish callback either re-enables the buttons or
 * hides the panel, depending on enableFinishFunc. Button clicks and Escape both go through
 * StoreButtonClicked into the WaitingAniFinish coroutine. The bonus item fills one day cell from
 * DailyBonusInfo, and the bundles item shows one saved gift pack and forwards its buy and hint
 * clicks to its list.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class UI_SevenDayAndLimitedBuy : MonoInstance<UI_SevenDayAndLimitedBuy>, UIBase
{
	/// <summary>
	/// tweenTop's onFinished drives InFinsihed, so the end of its forward or reverse run decides
	/// whether the buttons unlock or the panel hides.
	/// </summary>
	public TweenTransform tweenTop;
	public TweenAlpha     tweenMiddle;
	
	public UI_SevenDayAndLimitedBuy_ButtonKinds uiButtonKinds;
	public UI_SevenDayAndLimitedBuy_BundlesList uiBundlesList;

	private SevenDayButtonKinds currentButtonKinds;
	
	public UIButton  buttonDiamond;
	public UIButton  buttonCoins;
	public UIButton  buttonClose;
	
	public UILabel   labelCoins;
	public UILabel   labelDiamond;
	
	/// <summary>
	/// Gates the Escape key in Update. It is false while tweens play or while the store is opening,
	/// so Escape cannot start a second transition.
	/// </summary>
	private bool	 buttonEnable = true;

	/// <summary>
	/// Keeps localScale from being forced to one on any Show after the first.
	/// </summary>
	private bool	 hasSetScale;
	
	private bool 	 enableFinishFunc = true;
	
	
	/// <summary>
	/// Targets for WaitingAniFinish. Only Back plays the out-tween and returns to the main menu.
	/// </summary>
	private enum SevenDayButtons
	{
		Coin,
		Diamond,
		Back
	}

	void Start()
	{
		UIEventListener.Get(buttonDiamond.gameObject).onClick = ButtonOnClicked;
		UIEventListener.Get(buttonCoins.gameObject).onClick = ButtonOnClicked;
		UIEventListener.Get(buttonClose.gameObject).onClick = ButtonOnClicked;
		// Registered once in Start. The same callback fires after both PlayInAnimation and
		// PlayOutAnimation, and enableFinishFunc chooses what it does.
		EventDelegate.Add(tweenTop.onFinished, InFinsihed);
	}
	
	void Update()
	{
		if(buttonEnable == false)
		{
			return;
		}
		
		if(Input.GetKeyDown(KeyCode.Escape))
		{
			// Escape takes the same path as the close button, so it first steps back from bundle
			// details before it leaves the screen.
			StoreButtonClicked(UICoinAndDiamondButton.BackClicked);
		}
		
	}
	
	public void Show()
	{
		gameObject.SetActiveRecursively(true);
		if(hasSetScale == false)
		{
			transform.localScale = Vector3.one;
			hasSetScale = true;
		}
		
		// SetShowKinds returns early when the kind is already Bundles. That is why
		// uiBundlesList.Show is also called directly on the next line, so a repeated Show still
		// refreshes the list.
		SetShowKinds(SevenDayButtonKinds.Bundles);
		uiBundlesList.Show(this);
		
		UpdateMoney();
		
		UIGenneratePlayer.GetInstance().RotateEnable(false);

		uiButtonKinds.SetCurrentShowStates(SevenDayButtonKinds.Bundles);
		
		// Input stays off until the in-tween finishes and InFinsihed calls EnableButtons.
		DisableButtons();
		PlayInAnimation();

	}
	
	public void Hide()
	{
		UIGenneratePlayer.GetInstance().RotateEnable(true);
		
		gameObject.SetActiveRecursively(false);
	}
	
	
	
	private void ButtonOnClicked(GameObject button)
	{
		AudioController.GetInstance().PlaySound(AudioName.SFX_button_click);
		
		if(button == buttonCoins.gameObject)
		{
			StoreButtonClicked(UICoinAndDiamondButton.CoinClicked);
		}
		
		else if(button == buttonDiamond.gameObject)
		{
			StoreButtonClicked(UICoinAndDiamondButton.DiamandClicked);
		}
		
		else if(button == buttonClose.gameObject)
		{
			StoreButtonClicked(UICoinAndDiamondButton.BackClicked);
		}
		
		
		
	}
	
	
	public void EnableButtons()
	{
		buttonEnable = true;

		uiButtonKinds.EnableButtons();
		uiBundlesList.EnableButtons();
		
		buttonClose.isEnabled = true;
		buttonDiamond.isEnabled = true;
		buttonCoins.isEnabled = true;
	}
	
	public void DisableButtons()
	{
		buttonEnable = false;
		
		uiButtonKinds.DisableButtons();
		uiBundlesList.DisableButtons();
		
		buttonClose.isEnabled = false;
		buttonDiamond.isEnabled = false;
		buttonCoins.isEnabled = false;
	}
	
	
	public void UpdateMoney()
	{
		labelCoins.text 		 = GameDataSave.ReadGoldNumber().ToString();
		labelDiamond.text 		 = GameDataSave.ReadDiamondNumber().ToString();
	}
	
	public bool IsShowing()
	{
		return gameObject.active == true;
	}
	
	public void KindsButtonClicked(SevenDayButtonKinds buttonKind)
	{
		SetShowKinds(buttonKind);
	}
	
	private void SetShowKinds(SevenDayButtonKinds buttonKind)
	{
		
		// The early return makes a click on the current kind do nothing. Only Bundles is handled
		// in the switch, so any other kind just updates currentButtonKinds.
		if(currentButtonKinds == buttonKind)
		{
			return;
		}

		currentButtonKinds = buttonKind;
		
		switch(buttonKind)
		{
		case SevenDayButtonKinds.Bundles:
			uiButtonKinds.SetCurrentShowStates(SevenDayButtonKinds.Bundles);
			uiBundlesList.Show(this);
			break;
		}
	}
	
	public void StoreButtonClicked(UICoinAndDiamondButton whichClicked)
	{
		// hideFeatureView runs on every path, including a Back that only returns from details to
		// items and keeps the screen open.
		AndroidUnityInteract.hideFeatureView();
		switch(whichClicked)
		{
		case UICoinAndDiamondButton.BackClicked:
			
			// Back from the details window switches to the items window with argument 0 and stays
			// on this screen. Back from any other window leaves.
			if(uiBundlesList.currentShow == UI_SevenDayAndLimitedBuy_BundlesList.ShowWindow.BundlesDetails)
			{
				uiBundlesList.SetCurrentWindow(UI_SevenDayAndLimitedBuy_BundlesList.ShowWindow.BundlesItems, 0);
			}
			else
			{
				// The coroutine is started by its string name, with whichButton passed as its
				// single argument.
				StartCoroutine("WaitingAniFinish", SevenDayButtons.Back);			
			}
	
			break;
	
		case UICoinAndDiamondButton.CoinClicked:
			StartCoroutine("WaitingAniFinish", SevenDayButtons.Coin);			
			break;
	
		case UICoinAndDiamondButton.DiamandClicked:
			StartCoroutine("WaitingAniFinish", SevenDayButtons.Diamond);	
			break;
		}
	}
	
	public void PlayInAnimation()
	{
		// Set before playing so that the finish callback enables the buttons instead of hiding the
		// panel.
		enableFinishFunc = true;
		tweenTop.enabled = true;
        // Calling PlayForward and then ResetToBeginning restarts the tween from its start, even if
        // it last ran in reverse.
        tweenTop.PlayForward();
        tweenTop.ResetToBeginning();
		
		tweenMiddle.enabled = true;
        tweenMiddle.PlayForward();
        tweenMiddle.ResetToBeginning();
	}
	
	public void InFinsihed()
	{
		if(enableFinishFunc == true)
		{
			EnableButtons();
			AndroidUnityInteract.showFeatureView(AndroidUnityInteract.FeatureViewPosType.MIDDLE);
		}
		
		else
		{
			Hide();
		}
	}
	
	public void PlayOutAnimation()
	{
		UIGenneratePlayer.GetInstance().SetInitPos();
		AndroidUnityInteract.hideFeatureView();
		
		// Switches the finish callback to Hide, so the panel is deactivated when the reverse tween
		// ends.
		enableFinishFunc = false;
		tweenTop.enabled = true;
        tweenTop.PlayReverse();

		tweenMiddle.enabled = true;
        tweenMiddle.PlayReverse();
	}
	
	private IEnumerator WaitingAniFinish(SevenDayButtons whichButton)
	{
		
		// Input is locked for every choice. Coin and Diamond leave it locked while the store
		// opens, and Back leaves it locked until Hide runs.
		DisableButtons();
		
		switch(whichButton)
		{
		case SevenDayButtons.Coin:
			DisableButtons();
			UI_Store.whichCall = WhichCallStore.SevenDay;
			UI_Store.currentStoreShow = StoreShow.Coin;
			UI_Manage.GetInstance().HandleMessage(UI_Manage_Message.UMM_Store_Show);
			break;
		
		case SevenDayButtons.Diamond:
			DisableButtons();
			UI_Store.whichCall = WhichCallStore.SevenDay;
			UI_Store.currentStoreShow = StoreShow.Diamond;
			UI_Manage.GetInstance().HandleMessage(UI_Manage_Message.UMM_Store_Show);
			break;
	
		// Only Back reaches this branch, which starts the reverse tweens.
		default:
			PlayOutAnimation();
			break;
		}

		
		switch(whichButton)
		{
		case SevenDayButtons.Back:
			// Waits 0.2 seconds after the out-tween starts before asking for the main menu. Hide
			// itself comes later, from the tween finish callback.
			yield return new WaitForSeconds(0.2F);
			UI_Manage.GetInstance().HandleMessage(UI_Manage_Message.UMM_MainMenu_Show);
			break;
		}	
	}	
}

public class UI_SevenDayAndLimitedBuy_BonusItem : MonoBehaviour
{
	[HideInInspector]
	public UI_SevenDayAndLimitedBuy_BonusList uiBonusList;
	
	public UILabel 	  labelDay;
	
	public GameObject objectReceived;
	public GameObject objectCurrentBack;
	
	public UILabel    labelNumber;
	public UISprite   spriteItem;
	
	public UISprite   spriteBackground;
	
	public UIAtlas	  atlasNormal;
	public UIAtlas	  atlasWeapon;

	public void UpdateState(DailyBonusInfo dailyBonusInfo, int index, bool todayHasReward, int rewardDays)
	{
		objectReceived.SetActiveRecursively(false);
		objectCurrentBack.SetActiveRecursively(false);
		
		// When todayHasReward is true, the cell at rewardDays-1 is labeled Today. Otherwise the
		// cell at rewardDays is labeled Today and gets the highlight back. Example: with
		// rewardDays 3 and todayHasReward false, index 3 shows Today with the highlight, and
		// indexes 0 to 2 are plain numbered days.
		if(todayHasReward == true)
		{
			if(index == (rewardDays-1))
			{
				labelDay.text = "Today";
			}
			else
			{
				labelDay.text = (index+1).ToString() + " Day";
			}
		}
		else
		{
			if(index == rewardDays)
			{
				objectCurrentBack.SetActiveRecursively(true);
				labelDay.text = "Today";
			}
			else
			{
				labelDay.text = (index+1).ToString() + " Day";		
			}
		}
		
		// Cells before rewardDays get the received mark and the Daily_1 background. For example,
		// rewardDays 2 marks indexes 0 and 1.
		if(index < rewardDays)
		{
			objectReceived.SetActiveRecursively(true);
			spriteBackground.spriteName = "Daily_1";
		}	
		else
		{
			objectReceived.SetActiveRecursively(false);
			spriteBackground.spriteName = "Daily_2";
		}
		
		
		// rewardTypeList and rewardIDList are read at the same index. For Coins and Diamond the
		// rewardIDList entry is shown as the amount; for Gem and Potion it is a key for the sprite
		// name and for the info lookup.
		switch(dailyBonusInfo.rewardTypeList[index])
		{
		case RewardType.Coins:
			spriteItem.atlas = atlasWeapon;
			spriteItem.spriteName = "Daily_coin";
			labelNumber.text =  dailyBonusInfo.rewardIDList[index].ToString();
			break;
		
		case RewardType.Diamond:
			spriteItem.atlas = atlasWeapon;
			spriteItem.spriteName = "Daily_Diamonds";
			labelNumber.text =  dailyBonusInfo.rewardIDList[index].ToString();
			break;
		
		case RewardType.Gem:
			spriteItem.atlas = atlasNormal;
			spriteItem.spriteName = ResourceString.UIGemSpriteName[dailyBonusInfo.rewardIDList[index]];
			labelNumber.text =  "Lv." + ((int) GemInfoLoad.GetGemInfo(dailyBonusInfo.rewardIDList[index]).gemLevel).ToString();
			break;
		
		case RewardType.Potion:
			spriteItem.atlas = atlasWeapon;
			spriteItem.spriteName = ResourceString.UIPotionForDailyBonusName[dailyBonusInfo.rewardIDList[index]];
			labelNumber.text =  PotionLoad.GetPotionInfo(dailyBonusInfo.rewardIDList[index]).name;
			break;
			
			
		}
		
		// Resizes the sprite to the native size of the newly chosen sprite.
		spriteItem.MakePixelPerfect();
		
	}
	
	
}

public class UI_SevenDayAndLimitedBuy_BundlesItem : MonoBehaviour
{
	[HideInInspector]
	private UI_SevenDayAndLimitedBuy_BundlesList uiBonusList;
	
	private int index;
	
	public int ID;
	
	private GiftPackInfo giftPackInfo;
	
	public UIAtlas 		RGB;
	public UIAtlas 		RGBA;
	
	public UISprite		spriteBackgroundBack;
	public UISprite		spriteBackgroundFront;
	
	public UIButton		buttonBuy;
	
	public GameObject	objectHasBuyed;
	
	public UIButton		buttonHint;
	public UISprite		spriteHint;
	
	public UILabel		labelOldCost;
	public UILabel		labelNowCost;
	
	public void Show(UI_SevenDayAndLimitedBuy_BundlesList _uiBonusList, int _index)
	{
		uiBonusList = _uiBonusList;
		index = _index;
		UpdateState();
		// Each Show resets the hint icon to its unselected sprite.
		SetHintButtonState(false);
	}
	
	public void UpdateState()
	{
		// index is mapped through GameDataSave.GiftPackInfoIDs to the pack ID. The saved pack
		// state is reread on every call, so calling UpdateState again reflects a purchase.
		ID				= GameDataSave.GiftPackInfoIDs[index];
		giftPackInfo 	= GameDataSave.ReadGiftPackInfo(ID);
		
		if(giftPackInfo.hasBuyed == true)
		{
			buttonBuy.gameObject.SetActiveRecursively(false);
			objectHasBuyed.SetActiveRecursively(true);
		}	
		else
		{
			buttonBuy.gameObject.SetActiveRecursively(true);
			objectHasBuyed.SetActiveRecursively(false);
		}
		
		// Cycle packs draw the shared Pack_gem back with the pack art on the front sprite. Other
		// packs draw the pack art on the back sprite and hide the front one.
		if(giftPackInfo.isCycle)
		{
			spriteBackgroundBack.atlas 		= RGB;
			spriteBackgroundBack.spriteName = "Pack_gem";
			
			spriteBackgroundFront.gameObject.SetActiveRecursively(true);
			spriteBackgroundFront.atlas		= RGBA;
			spriteBackgroundFront.spriteName = ResourceString.GiftPackName[giftPackInfo.ID];
			spriteBackgroundFront.MakePixelPerfect();
		}
		else
		{
			spriteBackgroundBack.atlas 		= RGB;
			spriteBackgroundBack.spriteName = ResourceString.GiftPackName[giftPackInfo.ID];
			
			spriteBackgroundFront.gameObject.SetActiveRecursively(false);
		}

		
		labelOldCost.text = giftPackInfo.OldCost.ToString();
		labelNowCost.text = giftPackInfo.NowCost.ToString();
	}
	
	void Start()
	{
		UIEventListener.Get(buttonBuy.gameObject).onClick = ButtonOnClicked;
		UIEventListener.Get(buttonHint.gameObject).onClick = ButtonOnClicked;
	}
	

	private void ButtonOnClicked(GameObject button)
	{
		AudioController.GetInstance().PlaySound(AudioName.SFX_button_click);
		
		if(button == buttonBuy.gameObject)
		{
			// Passes both the list position and the pack ID to the list, which handles the
			// purchase.
			uiBonusList.ClickedBuy(index, ID);
		}	
		
		else if(button == buttonHint.gameObject)
		{
			// The item passes itself so the list can switch this item's hint sprite through
			// SetHintButtonState.
			uiBonusList.ShowDescibeClicked(this);
		}
		
	}
	
	public void EnableButtons()
	{
		buttonBuy.isEnabled = true;
		buttonHint.isEnabled = true;
	}
	
	public void DisableButtons()
	{
		buttonBuy.isEnabled = false;
		buttonHint.isEnabled = false;
	}
	
	public void SetHintButtonState(bool isShowingHints)
	{
		if(isShowingHints)
		{
			spriteHint.spriteName = "Seven_i2";
		}
		
		else
		{
			spriteHint.spriteName = "Seven_i";
		}
		
		spriteHint.MakePixelPerfect();
	}
}
