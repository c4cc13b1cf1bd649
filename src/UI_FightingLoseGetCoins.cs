/*
 * Shows the results panel after a lost fight, with level, experience progress and coin and
 * experience gains from a FightingRewardInfo, plus shortcut buttons to the store and other
 * screens. Show fills the labels, enables input and fades in; once the fade-in finishes, the
 * Android feature view is shown, along with the small full-screen view if it is ready. Update
 * watches that full-screen view, keeping buttons disabled while it is up and letting Escape close
 * it. Shortcut and store clicks are passed to the UI_FightingLoseMasterCtrl given to Show.
 */
using UnityEngine;

public class UI_FightingLoseGetCoins : MonoBehaviour {
	
	public UIButton buttonContinue;
	public UIButton buttonDiamond;
	public UIButton buttonCoins;
	public UIButton buttonGemWin;
	public UIButton buttonGiftPack;
	public UIButton buttonLevelUp;
	public UIButton buttonPotion;
	public UIButton buttonWeapon;
	
	public UILabel labelCoins;
	public UILabel labelDiamond;
	
	public UILabel labelCurrentLevel;
	public UILabel labelLevelUpNumber;
	public UILabel labelCurrentExp;
	public UISprite spriteCurrentExp;
	public UILabel CoinsBase;
	public UILabel CoinsAdd;
	public UILabel ExpBase;
	public UILabel ExpAdd;
	
	public UISprite spriteGetProps;
	public UILabel labelGetProps;
	
	public GameObject trophyReward;
	
	public TweenAlpha tweenAlpha;
	private bool isDisappear = true;
	
	[HideInInspector]public UI_FightingLoseMasterCtrl uiFightingLoseCtrl;
	FightingRewardInfo fightingRewardInfo;
	
	/// <summary>
	/// Defaults to false and only EnableButtons sets it, to true; DisableButtons leaves it
	/// untouched.
	/// </summary>
	bool inputEnable;
	void Awake() { EventDelegate.Add(tweenAlpha.onFinished, FinishDisappear); }
	void Start () {
		UpdateMoney();
		UIEventListener.Get(buttonContinue.gameObject).onClick = ButtonOnClicked;
		UIEventListener.Get(buttonDiamond.gameObject).onClick = ButtonOnClicked;
		UIEventListener.Get(buttonCoins.gameObject).onClick = ButtonOnClicked;
		UIEventListener.Get(buttonGemWin.gameObject).onClick = ButtonOnClicked;
		UIEventListener.Get(buttonGiftPack.gameObject).onClick = ButtonOnClicked;
		UIEventListener.Get(buttonLevelUp.gameObject).onClick = ButtonOnClicked;
		UIEventListener.Get(buttonPotion.gameObject).onClick = ButtonOnClicked;
		UIEventListener.Get(buttonWeapon.gameObject).onClick = ButtonOnClicked;
	}
	
	void Update(){
		// Until the first EnableButtons, input is switched on at once unless the small full-screen
		// view is showing, in which case Escape must hide it first.
		if(!inputEnable){
			if(AndroidUnityInteract.isFullScreenSmallShowing()){
				if(Input.GetKeyDown(KeyCode.Escape)){
					AndroidUnityInteract.hideFullScreenSmall();
					EnableButtons();
				}
			}
			else{
				EnableButtons();
			}
			return;
		}
		// While the view is up, the buttons are disabled every frame; Escape closes it and
		// re-enables them along with fresh money labels.
		if(AndroidUnityInteract.isFullScreenSmallShowing()){
			DisableButtons();
			if(Input.GetKeyDown(KeyCode.Escape)){
				AndroidUnityInteract.hideFullScreenSmall();
				EnableButtons();
			}
		}
	}
	
	public void Show(UI_FightingLoseMasterCtrl uiParent,FightingRewardInfo _fightingRewardInfo){
		gameObject.SetActiveRecursively(true);
		uiFightingLoseCtrl = uiParent;
		fightingRewardInfo = _fightingRewardInfo;
		InitState(fightingRewardInfo);
		EnableButtons();
		PlayAppearAni();
	}
	
	public void UpdateMoney(){
		labelCoins.text = GameDataSave.ReadGoldNumber().ToString();
		labelDiamond.text = GameDataSave.ReadDiamondNumber().ToString();
	}
	
	//init the state of this component
	public void InitState(FightingRewardInfo fightingRewardInfo){
		
		// The trophy is always hidden here; nothing in this class shows it.
		trophyReward.SetActiveRecursively(false);
		
		labelCurrentLevel.text = fightingRewardInfo.CurrentLevel.ToString();
		labelLevelUpNumber.text = fightingRewardInfo.LevelUp.ToString() + "Up";
		labelCurrentExp.text = fightingRewardInfo.currentExp.ToString() + "/" + fightingRewardInfo.NextExp.ToString();
		
		CoinsBase.text = "+" + fightingRewardInfo.CoinsBase.ToString();
		CoinsAdd.text = "+" + fightingRewardInfo.CoinsAdd.ToString();
		ExpBase.text = "+" + fightingRewardInfo.ExpBase.ToString();
		ExpAdd.text = "+" + fightingRewardInfo.ExpAdd.ToString();
		
		// Guards against dividing by zero; with NextExp at 0 the bar keeps its previous fill.
		// Example: 30 of 120 experience gives 0.25.
		if(fightingRewardInfo.NextExp>0){
			spriteCurrentExp.fillAmount = (float)fightingRewardInfo.currentExp/(float)fightingRewardInfo.NextExp;
		}
	}
	
	private void ButtonOnClicked(GameObject button){
		
		// Hides the feature view for any click before routing it.
		AndroidUnityInteract.hideFeatureView();
		if(button == buttonCoins.gameObject){
			StoreButtonClicked(UICoinAndDiamondButton.CoinClicked);
		}
		else if(button == buttonDiamond.gameObject){
			StoreButtonClicked(UICoinAndDiamondButton.DiamandClicked);
		}
		else if(button == buttonContinue.gameObject){
			uiFightingLoseCtrl.ButtonOnClicked(FighitingLoseButtons.Done);
		}
		else if(button == buttonGemWin.gameObject){
			// The shortcut buttons differ only in the interface they store in
			// UISceneCtrl.loadInterface before the same Done report to the parent.
			UISceneCtrl.loadInterface = UIInterface.WeaponMain_Gems;
			uiFightingLoseCtrl.ButtonOnClicked(FighitingLoseButtons.Done);
		}
		else if(button == buttonGiftPack.gameObject){
			UISceneCtrl.loadInterface = UIInterface.GiftPack;
			uiFightingLoseCtrl.ButtonOnClicked(FighitingLoseButtons.Done);
		}
		else if(button == buttonLevelUp.gameObject){
			UISceneCtrl.loadInterface = UIInterface.Role;
			uiFightingLoseCtrl.ButtonOnClicked(FighitingLoseButtons.Done);
		}
		else if(button == buttonPotion.gameObject){
			UISceneCtrl.loadInterface = UIInterface.WeaponMain_potion;
			uiFightingLoseCtrl.ButtonOnClicked(FighitingLoseButtons.Done);
		}
		else if(button == buttonWeapon.gameObject){
			UISceneCtrl.loadInterface = UIInterface.WeaponMain_Equipments;
			uiFightingLoseCtrl.ButtonOnClicked(FighitingLoseButtons.Done);
		}
	}
	
	//enable all the buttons
	public void EnableButtons(){
		// Refreshes balances each time input returns, for example after the store or the
		// full-screen view closes.
		UpdateMoney();
		inputEnable = true;
		buttonContinue.isEnabled = true;
		buttonDiamond.isEnabled = true;
		buttonCoins.isEnabled = true;
		buttonGemWin.isEnabled = true;
		buttonGiftPack.isEnabled = true;
		buttonLevelUp.isEnabled = true;
		buttonPotion.isEnabled = true;
		buttonWeapon.isEnabled = true;;
	}
	//disable all the buttons
	public void DisableButtons(){
		buttonContinue.isEnabled = false;
		buttonDiamond.isEnabled = false;
		buttonCoins.isEnabled = false;
		buttonGemWin.isEnabled = false;
		buttonGiftPack.isEnabled = false;
		buttonLevelUp.isEnabled = false;
		buttonPotion.isEnabled = false;
		buttonWeapon.isEnabled = false;
	}
	public void StoreButtonClicked(UICoinAndDiamondButton whichClicked){
		uiFightingLoseCtrl.StoreButtonClicked(whichClicked);
	}
	public void PlayDisappearAni(){
		// Closes the small full-screen view first so it does not stay up over the fading panel.
		AndroidUnityInteract.hideFullScreenSmall();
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
	
	public void FinishDisappear(){
		if(isDisappear){
			tweenAlpha.enabled = false;
			gameObject.SetActiveRecursively(false);
		}
		else{
			// After a fade-in finishes, input is re-enabled and the Android views appear only now,
			// not when Show is called.
			tweenAlpha.enabled = false;
			EnableButtons();
			AndroidUnityInteract.showFeatureView(AndroidUnityInteract.FeatureViewPosType.Bottom_Left_Short);
			if(AndroidUnityInteract.isFullScreenSmallReady()){
				AndroidUnityInteract.showFullScreenSmall();
			}
			
		}
	}
}
