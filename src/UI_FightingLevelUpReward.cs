/*
 * Shows the level-up reward panel after a won fight. Show fills the labels from a
 * FightingRewardInfo and fades the panel in. Pressing Continue, pressing Escape or touching the
 * screen hands Continue_LevelUp back to the UI_FightingWinCtrl passed to Show. The alpha tween's
 * finish callback does double duty: it plays the level-up sound after a fade-in and deactivates
 * the panel after a fade-out, with isDisappear telling the two apart.
 */
using UnityEngine;

public class UI_FightingLevelUpReward : MonoBehaviour {
	
	public UIButton buttonContinue;
	public UILabel LevelUpNumber;
	public UILabel rewardSkillNumber;
	
	public UISprite rewardCoinSprite;
	
	public UILabel rewardCoinNumber;
	
	public TweenAlpha tweenAlpha;
	private bool isDisappear = true;
	
	[HideInInspector]public UI_FightingWinCtrl uiFightingWinCtrl;
	FightingRewardInfo fightingRewardInfo;
	bool inputEnable = true;
	
	void Awake() { EventDelegate.Add(tweenAlpha.onFinished, FinishDisappear); }
	void Start () {
		UIEventListener.Get(buttonContinue.gameObject).onClick = ButtonOnClicked;
	}
	
	void Update(){
		if(!inputEnable){
			return;
		}
		
		// Any Escape press or the start of a first touch anywhere counts as Continue, so
		// DisableButtons is the only way to stop it.
		if(Input.GetKeyDown(KeyCode.Escape)){
			ButtonOnClicked(buttonContinue.gameObject);
		}
		else if(Input.touchCount > 0){
			if(Input.GetTouch(0).phase == TouchPhase.Began){
				ButtonOnClicked(buttonContinue.gameObject);
			}
		}
	}
	
	//show this interface
	public void Show(UI_FightingWinCtrl uiParent,FightingRewardInfo _fightingRewardInfo){
		gameObject.SetActiveRecursively(true);
		uiFightingWinCtrl = uiParent;
		fightingRewardInfo = _fightingRewardInfo;
		
		LevelUpNumber.text = "Level Up " + fightingRewardInfo.CurrentLevel.ToString();
		rewardCoinNumber.text = "+0";
		
		if(fightingRewardInfo.levelUpAddCoin>0){
			rewardCoinSprite.spriteName = "Coin";
			rewardCoinSprite.MakePixelPerfect();
			rewardCoinNumber.text = "+" + fightingRewardInfo.levelUpAddCoin.ToString();
		}
		// Checked after coins, so when both are positive the diamond sprite and amount win; with
		// neither, the label stays "+0".
		if(fightingRewardInfo.levelUpAddDiamond>0){
			rewardCoinSprite.spriteName = "Diamond";
			rewardCoinSprite.MakePixelPerfect();
			rewardCoinNumber.text = "+" + fightingRewardInfo.levelUpAddDiamond.ToString();
		}
		// With no skill points the label is left with whatever text it already had.
		if(fightingRewardInfo.levelUpAddSkills>0){
			rewardSkillNumber.text = "SP +" + fightingRewardInfo.levelUpAddSkills.ToString();
		}
		
		
		EnableButtons();
		PlayAppearAni();
	}
	
	public void ButtonOnClicked(GameObject button){
		if(buttonContinue.gameObject == button){
			uiFightingWinCtrl.ButtonOnClicked(FighitingWinButtons.Continue_LevelUp);
		}
	}
	
	//Enable all the buttons
	public void EnableButtons(){
		inputEnable = true;
		buttonContinue.isEnabled = true;
	}
	
	//Disable all the buttons 
	public void DisableButtons(){
		inputEnable = false;
		buttonContinue.isEnabled = false;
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
		// Resetting after PlayForward restarts the fade from zero even if a previous fade was
		// midway.
		tweenAlpha.ResetToBeginning();
	}
	
	public void FinishDisappear(){
		if(isDisappear){
			tweenAlpha.enabled = false;
			gameObject.SetActiveRecursively(false);
		}
		else{
			AudioController.GetInstance().PlaySound(AudioName.SFX_level_up);
			tweenAlpha.enabled = false;
		}
	}
	
}
