/*
 * Runs the defeat panel, which offers a paid revival, giving up, retrying, or a trip to the coin
 * or diamond store. Show reads the current battle level to price the revival, fades the panel in
 * and enables every button. Each click then spends currency and dispatches a revival message to
 * the GamePlayingCtrl entity, or dispatches give-up or retry, or routes to the store. The alpha
 * tween's onFinished callback, registered in Awake, deactivates the panel only after a fade-out,
 * as flagged by isDisappear.
 */
using UnityEngine;

public class UI_FightingLoseCtrl : MonoBehaviour {
	
	public UIButton buttonRevival;
	public UIButton buttonDie;
	public UIButton buttonRevival1;
	public UIButton buttonDie1;
	public UIButton buttonDiamond;
	public UIButton buttonCoins;
	public UIButton buttonRetry;
	
	public UILabel labelCoins;
	public UILabel labelDiamond;
	
	public GameObject rewardObject;
	public UISprite rewardSprite;
	public UISprite revivalSprite;
	public UILabel revivalabel;
	public UILabel revivalabel2;
	
	public GameObject backgroundWithReward;
	public GameObject backgroundWithoutReward;
	
	public UIAtlas atlasWeapon;
	public UIAtlas atlasNormal;
	
	BattleLevelInfo battleInfo;
	
	public TweenAlpha tweenAlpha;
	private bool isDisappear = true;
	/// <summary>
	/// Internal choice handed to WaitingAniFinish, kept separate from UICoinAndDiamondButton.
	/// </summary>
	enum FighitingLoseButtons{
		Coin,
		Diamand,
	}
	void Awake() { EventDelegate.Add(tweenAlpha.onFinished, FinishDisappear); }
	void Start () {
		UpdateMoney();
		UIEventListener.Get(buttonRevival.gameObject).onClick = ButtonOnClicked;
		UIEventListener.Get(buttonDie.gameObject).onClick = ButtonOnClicked;
		UIEventListener.Get(buttonRevival1.gameObject).onClick = ButtonOnClicked;
		UIEventListener.Get(buttonDie1.gameObject).onClick = ButtonOnClicked;
		UIEventListener.Get(buttonDiamond.gameObject).onClick = ButtonOnClicked;
		UIEventListener.Get(buttonCoins.gameObject).onClick = ButtonOnClicked;
		UIEventListener.Get(buttonRetry.gameObject).onClick = ButtonOnClicked;
	}
	
	//Enable all the buttons
	public void EnableButtons(){
		// Refreshes balances first so the labels reflect any purchase made in the store before the
		// buttons come back.
		UpdateMoney();
		buttonRevival.isEnabled = true;
		buttonDie.isEnabled = true;
		buttonRevival1.isEnabled = true;
		buttonDie1.isEnabled = true;
		buttonDiamond.isEnabled = true;
		buttonCoins.isEnabled = true;
		buttonRetry.isEnabled = true;
	}
	
	//Disable all the buttons 
	public void DisableButtons(){
		buttonRevival.isEnabled = false;
		buttonDie.isEnabled = false;
		buttonRevival1.isEnabled = false;
		buttonDie1.isEnabled = false;
		buttonDiamond.isEnabled = false;
		buttonCoins.isEnabled = false;
		buttonRetry.isEnabled = false;
	}
	
	public void Show(){
		gameObject.SetActiveRecursively(true);
		InitState();
		PlayAppearAni();
		EnableButtons();
	}
	
	/// <summary>
	/// battleInfo is cached here and later read by ClickedRevival, so Show must run before a
	/// revival click. For a cost type other than Gold or Diamond the sprite keeps its previous
	/// name.
	/// </summary>
	void InitState(){
		int currentLevelID = GameDataSave.ReadCurrentBattleLevelID();
		battleInfo = BattleLevelLoad.GetBattleLevelInfo(currentLevelID);
		
		backgroundWithReward.SetActiveRecursively(false);
		backgroundWithoutReward.SetActiveRecursively(true);
		
		switch(battleInfo.reviceCostType){
		case PriceType.Gold:
			revivalSprite.spriteName = "Coin";
			break;
		case PriceType.Diamond:
			revivalSprite.spriteName = "Diamond";
			break;
		}
		
		revivalabel.text = battleInfo.reviceCost.ToString();
		revivalabel2.text = battleInfo.reviceCost.ToString();
		
	}
	
	public void ButtonOnClicked(GameObject button){
		// Plays the click sound for any GameObject, including ones that match none of the branches
		// below.
		AudioController.GetInstance().PlaySound(AudioName.SFX_button_click);
		if(button == buttonRevival.gameObject || button == buttonRevival1.gameObject){
			ClickedRevival();
		}
		else if(button == buttonDie.gameObject || button == buttonDie1.gameObject){
			// Give-up only disables input and messages the game state machine; the panel stays
			// visible.
			DisableButtons();
			MessageDispatcher.GetInstance().DispatchMsg(
				-1,
				GamePlayingCtrl.GetInstance().m_dGPCEntity.ID(),
				FSMMessageType.Finish_GameFightingGiveUpRevival);
		}
		else if(button == buttonCoins.gameObject){
			StoreButtonClicked(UICoinAndDiamondButton.CoinClicked);
		}
		else if(button == buttonDiamond.gameObject){
			StoreButtonClicked(UICoinAndDiamondButton.DiamandClicked);
		}
		else if(button == buttonRetry.gameObject){
			DisableButtons();
			PlayDisappearAni();
			MessageDispatcher.GetInstance().DispatchMsg(
				-1,
				GamePlayingCtrl.GetInstance().m_dGPCEntity.ID(),
				FSMMessageType.GameFightingRetry);
		}
	}
	
	public void UpdateMoney(){
		labelCoins.text = GameDataSave.ReadGoldNumber().ToString();
		labelDiamond.text = GameDataSave.ReadDiamondNumber().ToString();
	}
	
	void ClickedRevival(){
		int currentMoney = 0;
		UICoinAndDiamondButton storeToBuy = UICoinAndDiamondButton.DiamandClicked;
		// Picks the balance and the store that sells that currency. For a cost type outside Gold
		// and Diamond, currentMoney stays 0 and the diamond store is used, so any positive cost
		// goes to that store.
		switch(battleInfo.reviceCostType){
		case PriceType.Gold:
			currentMoney = GameDataSave.ReadGoldNumber();
			storeToBuy = UICoinAndDiamondButton.CoinClicked;
			break;
		case PriceType.Diamond:
			currentMoney = GameDataSave.ReadDiamondNumber();
			storeToBuy = UICoinAndDiamondButton.DiamandClicked;
			break;
		}
		// Example: a cost of 50 gold with 30 held opens the coin store; with 80 held, 30 is saved
		// and the revival goes ahead.
		if(currentMoney < battleInfo.reviceCost){
			DisableButtons();
			StoreButtonClicked(storeToBuy);
			return;
		}
		// Input is shut off before the balance changes and stays off while the panel fades out.
		DisableButtons();
		currentMoney -= battleInfo.reviceCost;
		switch(battleInfo.reviceCostType){
		case PriceType.Gold:
			GameDataSave.SaveGoldNumber(currentMoney);
			break;
		case PriceType.Diamond:
			GameDataSave.SaveDiamondNumber(currentMoney);
			break;
		}
		UpdateMoney();
		//Give User new opportunity 
		MessageDispatcher.GetInstance().DispatchMsg(
			-1,
			GamePlayingCtrl.GetInstance().m_dGPCEntity.ID(),
			FSMMessageType.Finish_GameFightingRevival);
			
		PlayDisappearAni();
	} 
	
	void Hide(){
		UI_Manage.GetInstance().uiScreenEffect.HideScreenColor(ScreenColorEffect.Black_background);
	}
	
	/// <summary>
	/// Maps the store choice to FighitingLoseButtons and starts WaitingAniFinish by name through
	/// StartCoroutine.
	/// </summary>
	public void StoreButtonClicked(UICoinAndDiamondButton whichClicked){
		switch(whichClicked){
		case UICoinAndDiamondButton.CoinClicked:
			StartCoroutine("WaitingAniFinish",FighitingLoseButtons.Coin);
			break;
		case UICoinAndDiamondButton.DiamandClicked:
			StartCoroutine("WaitingAniFinish",FighitingLoseButtons.Diamand);
			break;
		}
	}
	
	/// <summary>
	/// Sets UI_Store's static whichCall and currentStoreShow before sending UMM_Store_Show, so the
	/// store knows which currency to show and which screen called it. The two branches differ only
	/// in the currency.
	/// </summary>
	void WaitingAniFinish(FighitingLoseButtons button){
		switch(button){
		case FighitingLoseButtons.Coin:
			DisableButtons();
			UI_Store.whichCall = WhichCallStore.FightingLose;
			UI_Store.currentStoreShow = StoreShow.Coin;
			UI_Manage.GetInstance().HandleMessage(UI_Manage_Message.UMM_Store_Show);
			break;
		case FighitingLoseButtons.Diamand:
			DisableButtons();
			UI_Store.whichCall = WhichCallStore.FightingLose;
			UI_Store.currentStoreShow = StoreShow.Diamond;
			UI_Manage.GetInstance().HandleMessage(UI_Manage_Message.UMM_Store_Show);
			break;
		}
	}
	
	public void PlayDisappearAni(){
		isDisappear = true;
		tweenAlpha.enabled = true;
		tweenAlpha.PlayReverse();
	}
	
	public void PlayAppearAni(){
		isDisappear = false;
		tweenAlpha.enabled = true;
		tweenAlpha.PlayForward();
		tweenAlpha.ResetToBeginning();
	}
	
	/// <summary>
	/// The tween calls this at the end of either direction; only a finished fade-out deactivates
	/// the panel.
	/// </summary>
	public void FinishDisappear(){
		if(isDisappear){
			tweenAlpha.enabled = false;
			gameObject.SetActiveRecursively(false);
		}
		else{
			tweenAlpha.enabled = false;
		}
	}
	
}
