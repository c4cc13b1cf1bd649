/*
 * Runs the limited-offer bundle shop inside the seven-day window. Show prepares gift pack data and
 * lists every bundle item; items call back into ClickedBuy or ShowDescibeClicked. ClickedBuy first
 * checks gem bag room, then diamond balance, and either opens the diamond store or a confirmation
 * dialog, keeping packID, price and the dialog kind in fields for the later callback.
 * ClickedConfirmButton routes the dialog result by whichCallHints, and a confirmed purchase runs
 * BuySuccess, which grants each reward, marks the pack bought, deducts diamonds and rebuilds the
 * list.
 */
using UnityEngine;

public class UI_SevenDayAndLimitedBuy_BundlesList : MonoBehaviour {
	[HideInInspector]
	public UI_SevenDayAndLimitedBuy uiLimitedBuy;
	public UI_SevenDayAndLimitedBuy_BundlesItem[] uiBundlesItems;
	public UI_Bundles_List uiBundlesDetailsList;
	public GameObject objectBundlesItems;

	private int packIndex;
	private int packID;
	private WhichCallHints whichCallHints;
	private PriceType priceType;
	private int price;
	public ShowWindow currentShow;
	private int currentIndex;

	public enum ShowWindow
	{
		Null,
		BundlesItems,
		BundlesDetails,
	};

	/// <summary>
	/// Records which confirmation dialog is open so ClickedConfirmButton knows what its result
	/// means.
	/// </summary>
	private enum WhichCallHints
	{
		GemBagNotEnough,
		SureToBuy,
	};

	// Use this for initialization
	public void Show (UI_SevenDayAndLimitedBuy uiParent) {
		gameObject.SetActiveRecursively (true);
		uiLimitedBuy = uiParent;

		// Gift pack data is initialised before SetCurrentWindow makes the items show and read it.
		GameDataSave.InitGiftPackInfo ();

		SetCurrentWindow (ShowWindow.BundlesItems, 0);
	}

	public void Hide()
	{
		gameObject.SetActiveRecursively ( false );
	}

	public void UpdateState()
	{
		uiBundlesDetailsList.DisableButtons ();

		for( int index = 0; index < uiBundlesItems.Length; index ++ ){
			uiBundlesItems[index].UpdateState();
		}
	}

	public void EnableButtons()
	{
		uiBundlesDetailsList.EnableButtons ();

		for( int index = 0; index < uiBundlesItems.Length; index ++ ){
			uiBundlesItems[index].EnableButtons();
		}
	}

	public void DisableButtons()
	{
		uiBundlesDetailsList.DisableButtons ();

		for( int index = 0; index < uiBundlesItems.Length; index ++ ){
			uiBundlesItems[index].DisableButtons();
		}
	}

	public void ClickedBuy( int _index, int _ID ){
		AndroidUnityInteract.FlurryTouched (AndroidUnityInteract.FlurryType.Pack_Purchase, _ID);

		packIndex = _index;
		packID = _ID;

		GiftPackInfo giftPackInfo = GameDataSave.ReadGiftPackInfo( _ID );

		// call gembag 
		if( !IfGemBagEnough( giftPackInfo ) ){
			DisableButtons();
			ShowHints( WhichCallHints.GemBagNotEnough );
			return;
		}

		int Diamond = GameDataSave.ReadDiamondNumber();
		
		if( Diamond < giftPackInfo.NowCost ){
			DisableButtons();
			uiLimitedBuy.StoreButtonClicked( UICoinAndDiamondButton.DiamandClicked);
		}
		else{
			DisableButtons();

			// Stored for ShowHints, which puts the price type and amount on the confirmation
			// dialog.
			priceType = PriceType.Diamond;
			price = giftPackInfo.NowCost;

			ShowHints( WhichCallHints.SureToBuy );
		}
	}

	private bool IfGemBagEnough( GiftPackInfo giftPackInfo )
	{
		// Sums units over the Gem entries only, e.g. Gem x3, Coins 500, Gem x2 gives count 5.
		int count = 0;
		for( int index = 0; index < giftPackInfo.rewardIDList.Count; index ++ ){
			if( giftPackInfo.rewardTypeList[index] == RewardType.Gem ){
				count += giftPackInfo.rewardNumberList[ index ];
			}
		}
		return AssistCal.IfGemBagEnough (count);
	}

	private void BuySuccess()
	{
		// Uses packID saved by ClickedBuy, since the dialog callback carries no pack information.
		GiftPackInfo giftPackInfo = GameDataSave.ReadGiftPackInfo (packID);
		for( int index = 0; index < giftPackInfo.rewardIDList.Count; index ++ ){
			ParseGiftPackItem( giftPackInfo.rewardTypeList[index], giftPackInfo.rewardIDList[index], giftPackInfo.rewardNumberList[index] );
		}

		giftPackInfo.hasBuyed = true;
		GameDataSave.SaveGiftPackInfo (giftPackInfo);

		// Diamond rewards from the pack are added before the cost is subtracted; Mathf.Max keeps
		// the balance at 0 or above.
		GameDataSave.SaveDiamondNumber( Mathf.Max (0, GameDataSave.ReadDiamondNumber () - giftPackInfo.NowCost ) );
		UpdateState ();
		UI_Manage.GetInstance ().uiCoinAndDiamond.UpdateMoney ();
		UI_Manage.GetInstance().uiSevenDayAndBuyCreator.UpdateMoney();

		// Rebuilding the item list lets each item show the pack's new bought state.
		SetCurrentWindow (ShowWindow.BundlesItems, 0);

		UI_Manage.GetInstance ().uiWordsHints.PlayDisappearAni ("Purchase Successfully!", 1.0f);
		AndroidUnityInteract.FlurryTouched (AndroidUnityInteract.FlurryType.Pack_success, packID);
		AndroidUnityInteract.FlurryTouched (AndroidUnityInteract.FlurryType.Pack_Level, GameDataSave.ReadPlayerCurrentLevel ());
	}

	/// <summary>
	/// Applies one reward entry: Weapon ignores number, Gem grants one item and one achievement
	/// count per unit, Potion passes the count and is skipped at 0, currencies, Exp and SP add
	/// number to the saved total; other types do nothing.
	/// </summary>
	private void ParseGiftPackItem( RewardType rewardType, int ID, int number )
	{
		switch( rewardType ){
		case RewardType.Weapon:
			AssistCal.SetAndSaveWeaponOwneds( ID );
			break;
		case RewardType.Gem:
			for( int index = 0; index < number; index ++ ){
				GameDataSave.AddAchievementGainGems();
				AssistCal.SetAndSaveWeaponOwneds( ID );
			}
			break;
		case RewardType.Potion:
			if( number > 0 )
				AssistCal.SetAndSaveWeaponOwneds( ID, number );
			break;
		case RewardType.Diamond:
			GameDataSave.SaveDiamondNumber( GameDataSave.ReadDiamondNumber () + number );
			break;
		case RewardType.Coins:
			GameDataSave.SaveGoldNumber( GameDataSave.ReadGoldNumber () + number );
			break;
		case RewardType.Exp:
			GameDataSave.SaveExpNumber( GameDataSave.ReadExpNumber() + number );
			break;
		case RewardType.SP:
			GameDataSave.SaveTalentPoints( GameDataSave.ReadTalentPoints () + number );
			break;
		}
	}

	public void ShowDescibeClicked( UI_SevenDayAndLimitedBuy_BundlesItem uiItem )
	{
		// Falls back to index 0 if the item is not in uiBundlesItems.
		int index = 0;
		for (int i = 0; i < uiBundlesItems.Length; i++ ) {
			if( uiItem == uiBundlesItems[i] )
			{
				index = i;
				break;
			}
		}
		SetCurrentWindow (ShowWindow.BundlesDetails, index);
	}

	private void ShowHints( WhichCallHints whichCall )
	{
		whichCallHints = whichCall;
		// The same text index is used for the dialog's title, info and OK button; the gem-bag
		// dialog has one button, the buy dialog two with the price shown.
		int nWords = 12;
		WindowConfirmationPara para = new WindowConfirmationPara ();
		switch( whichCall ){
		case WhichCallHints.GemBagNotEnough:
			nWords = 12;
			para.titleIndex = nWords;
			para.infoIndex = nWords;
			para.buttonOkIndex = nWords;
			para.ButtonListener = this.ClickedConfirmButton;
			UI_Manage.GetInstance().uiWindowConfirm.Show( WindowConfirmationShowType.OneButtons, para );
			break;
		case WhichCallHints.SureToBuy:
			nWords = 13;
			para.titleIndex = nWords;
			para.infoIndex = nWords;
			para.buttonOkIndex = nWords;
			para.ButtonListener = this.ClickedConfirmButton;
			para.ShowMoney = true;
			para.priceType = priceType;
			para.priceNum = price;
			UI_Manage.GetInstance().uiWindowConfirm.Show( WindowConfirmationShowType.TwoButtons, para );
			break;
		}
	}

	public void ClickedConfirmButton( WindowConfirmationButtons button )
	{
		// Buttons are re-enabled for any dialog result, including cancel.
		EnableButtons ();
		switch( whichCallHints ){
		case WhichCallHints.GemBagNotEnough:
			switch( button ){
			case WindowConfirmationButtons.bt_OK:
			case WindowConfirmationButtons.bt_Select:
				break;
			}
			break;
		case WhichCallHints.SureToBuy:
			switch( button ){
			// Only OK or Select completes the purchase; any other button just closes the dialog.
			case WindowConfirmationButtons.bt_OK:
			case WindowConfirmationButtons.bt_Select:
				BuySuccess();
				break;
			}
			break;
		}
	}

	public void SetCurrentWindow( ShowWindow window, int index )
	{
		currentShow = window;
		currentIndex = index;
		// ShowWindow.Null changes nothing but the stored fields.
		switch( currentShow ){
		case ShowWindow.BundlesItems:
			objectBundlesItems.SetActiveRecursively(true);
			for( int i = 0; i < uiBundlesItems.Length; i ++ ){
				// Each item receives its own array index so its clicks can report back which
				// bundle it is.
				uiBundlesItems[i].Show( this, i );
			}
			uiBundlesDetailsList.Hide();
			break;
		case ShowWindow.BundlesDetails:
			objectBundlesItems.SetActiveRecursively(false);
			uiBundlesDetailsList.Show( this, index );
			break;
		}
	}
}
