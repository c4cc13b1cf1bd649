/*
 * Runs a rating prompt panel that opens with optional alpha and scale tweens and closes through
 * Rate, Close or Escape, handing input back to the win-coins screen. isPlayingIn is set before
 * each play. When the alpha tween finishes, that flag decides whether the buttons unlock (after
 * playing in) or the panel deactivates (after playing out). Only the alpha tween's finish is
 * hooked, so the scale tween's timing has no effect on these steps.
 */
using UnityEngine;

public class UI_FightingLevel_FiveStars : MonoBehaviour {
	public UI_FightingWinGetCoins uiFightingGetCoins;
	
	public TweenAlpha tweenAlph;
	public TweenScale tweenScale;
	
	public UIButton buttonRate;
	public UIButton buttonClose;
	
	/// <summary>
	/// True while the last animation started was the play-in, false after a play-out.
	/// </summary>
	private bool isPlayingIn;
	
	
	private bool inputEnbale=true;
	
	
	void Start(){
		UIEventListener.Get(	buttonRate.gameObject).onClick=ButtonOnClicked;
		UIEventListener.Get(	buttonClose.gameObject).onClick=ButtonOnClicked;
		if(tweenAlph!=null){EventDelegate.Add(tweenAlph.onFinished,InFinished);}
	}
	
	void Update(){
		if(!inputEnbale){return;}
		if(Input.GetKeyDown(KeyCode.Escape)){
			// Escape takes the same path as a Close click, including the click sound.
			ButtonOnClicked(buttonClose.gameObject);
		}
	}
	
	private void ButtonOnClicked(GameObject button){
		AudioController.GetInstance().PlaySound(AudioName.SFX_button_click);
		
		if(button==buttonRate.gameObject){
			// Rate hides the panel at once, with no fade-out.
			AndroidUnityInteract.Rating();
			
			Hide();
			uiFightingGetCoins.EnableButtons();
		}
		else if(button==buttonClose.gameObject){
			DisableButtons();
			PlayOutAnimation();
			
			uiFightingGetCoins.EnableButtons();
		}
	}
	
	public void EnableButtons(){
		inputEnbale=true;
		
		buttonRate.isEnabled=true;
		buttonClose.isEnabled=true;
	}
	public void DisableButtons(){
		inputEnbale=false;
		
		buttonRate.isEnabled=false;
		buttonClose.isEnabled=false;
	}
	
	/// <summary>
	/// Show leaves the input flag and the buttons as the last close left them. After Close they
	/// stay disabled until the fade-in finishes.
	/// </summary>
	public void Show(){
		gameObject.SetActiveRecursively(true);
		
		PlayInAnimation();
	}
	
	public void PlayInAnimation(){
		isPlayingIn=true;
		
		if(tweenAlph!=null){
			tweenAlph.enabled=true;
			tweenAlph.PlayForward();
			tweenAlph.ResetToBeginning();
		}
		
		if(tweenScale!=null){
			tweenScale.enabled=true;
			tweenScale.PlayForward();
			tweenScale.ResetToBeginning();
		}
		
		
	}
	
	public void PlayOutAnimation(){
		isPlayingIn=false;
		
		if(tweenAlph!=null){
			tweenAlph.enabled=true;
			tweenAlph.PlayReverse();
		}
		
		if(tweenScale!=null){
			tweenScale.enabled=true;
			tweenScale.PlayReverse();
		}
	}
	
	public void InFinished(){
		if(isPlayingIn){
			EnableButtons();
		}
		else{
			Hide();
		}
	}
	
	public void Hide(){
		gameObject.SetActiveRecursively(false);
	}
}
