/*
 * Drives the must-kill button during a fight. ResetMustKillButton starts a recharge, then Update
 * fills a round gauge each frame until it reports full, at which point the button is enabled and
 * its sprite switched. A click only raises InputPool.buttonMustKill, and only while buttonEnable
 * is set. isRecovering and enableCalTime are shared by Show, ResetMustKillButton and Update, so
 * Show can show or hide the gauge to match the current recharge state.
 */
using UnityEngine;

public class UI_FightingButtonMustKillCtr : MonoBehaviour {
	
	public UI_Fighting uiFighting;
	public UIButton buttonMustKill;
	public UISprite buttonSprite;
	public UISpritRound uiSpritRound;
	public UISprite spritRoundBack;
	
	float buttonRecoverSpeed = 1f;
	bool isRecovering = true;
	/// <summary>
	/// Starts false, so nothing charges until ResetMustKillButton has been called once.
	/// </summary>
	bool enableCalTime = false;
	bool buttonEnable = true;
	void Start () {
		UIEventListener.Get(buttonMustKill.gameObject).onClick = OnClickedMustKill;
	}
	
	//显示这个对话框
	public void Show(){
		gameObject.SetActiveRecursively(true);
		if(isRecovering){
			spritRoundBack.gameObject.SetActiveRecursively(true);
			uiSpritRound.gameObject.SetActiveRecursively(true);
		}
		else{
			spritRoundBack.gameObject.SetActiveRecursively(false);
			uiSpritRound.gameObject.SetActiveRecursively(false);
			//This only works when the game is in tutorial stage
			if(TutorialStageControl.IsTutorial()){
				UI_Manage.GetInstance().uiTutorialNormal.TurnOnTutorialHints(TutorialHints.CanTouchMustKill);
			}
		}
	}
		
	//Enable all the buttons
	public void EnableButtons(){
		buttonEnable = true;
	}
	
	//Disable all the buttons 
	public void DisableButtons(){
		buttonEnable = false;
	}
	
	void OnClickedMustKill(GameObject button){
		if(!buttonEnable){
			return;
		}
		// Only sets a flag that is read elsewhere; clicks are ignored while DisableButtons is in
		// effect.
		InputPool.buttonMustKill = true;
		
	}
	
	public void SetRecoverSpeed(float speed){
		buttonRecoverSpeed = speed;
	}
	
	public void ResetMustKillButton(){
		isRecovering = true;
		spritRoundBack.gameObject.SetActiveRecursively(true);
		uiSpritRound.gameObject.SetActiveRecursively(true);
		enableCalTime = true;
		buttonMustKill.isEnabled = false;
		uiSpritRound.SetFillAmount(0);
		buttonSprite.spriteName = "burst_2";
		buttonMustKill.normalSprite = "burst_2";
		if(TutorialStageControl.IsTutorial()){
			UI_Manage.GetInstance().uiTutorialNormal.TurnOffTutorialHints(TutorialHints.CanTouchMustKill);
		}
	}
	
	/// <summary>
	/// Scales by MustKillRebackTime: at speed 1 each frame adds deltaTime/MustKillRebackTime, so
	/// adding a total of 1 from zero takes MustKillRebackTime seconds. The value AddFillAmount
	/// returns decides when Update ends the recharge.
	/// </summary>
	public bool AddMustKillCapacity(float addNum){
		return uiSpritRound.AddFillAmount(addNum/ParamLoader.MustKillRebackTime);
	}
	
	void Update(){
		if(enableCalTime){
			if(AddMustKillCapacity(Time.deltaTime*buttonRecoverSpeed)){
				isRecovering = false;
				buttonMustKill.isEnabled = true;
				enableCalTime = false;
				spritRoundBack.gameObject.SetActiveRecursively(false);
				uiSpritRound.gameObject.SetActiveRecursively(false);
				buttonSprite.spriteName = "burst_1";
				buttonMustKill.normalSprite = "burst_1";
				if(TutorialStageControl.IsTutorial()){
					UI_Manage.GetInstance().uiTutorialNormal.TurnOnTutorialHints(TutorialHints.CanTouchMustKill);
				}
			}
		}
	}
}
