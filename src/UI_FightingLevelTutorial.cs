/*
 * Shows a tutorial overlay that fades in, then waits for Escape, a touch or a mouse press, fades
 * out, deactivates itself and gives input back to the fighting-level screen. A single alpha
 * tween's finish callback serves both directions. The enableFinishFunc flag, set before each play,
 * decides whether that finish unlocks input (after fade-in) or hides the object (after fade-out).
 */
using UnityEngine;

public class UI_FightingLevelTutorial : MonoBehaviour{
	public UI_FightingLevels uiFightingLevel;
	
	public TweenAlpha tweenAlpha;
	private bool inputEnable = true;
	private bool enableFinishFunc=true;
	
	void Awake(){
		EventDelegate.Add(tweenAlpha.onFinished,InFinsihed);
	}
	
	void Update(){
		if(!inputEnable){
			return;
		}
		// Input is ignored until the fade-in finishes, so a press held from opening the overlay
		// cannot close it during the fade-in.
		if(Input.GetKeyDown(KeyCode.Escape) || Input.touchCount>0 || Input.GetMouseButton(0)){
			DisableButtons();
			
			PlayOutAnimation();
			
			// The level screen's buttons come back at once, before the 0.2 s fade-out ends.
			uiFightingLevel.EnableButtons();
		}
	}
	
	public void Show(){
		gameObject.SetActiveRecursively(true);
		
		DisableButtons();
		
		PlayInAnimation();
	}
	
	public void Hide(){
		gameObject.SetActiveRecursively(false);
	}
	
	
	private void EnableButtons(){
		inputEnable=true;
	
	}
	private void DisableButtons(){
		inputEnable=false;
		
	}
	public void PlayInAnimation(){
		enableFinishFunc=true;
		
		tweenAlpha.enabled=true;
		tweenAlpha.duration=0.3f;
		
		tweenAlpha.PlayForward();
		tweenAlpha.ResetToBeginning();
	}
	public void InFinsihed(){
		if(enableFinishFunc){
			EnableButtons();
		}else{
			Hide();
		}
	}
	
	public void PlayOutAnimation(){
		enableFinishFunc=false;
		
		tweenAlpha.enabled=true;
		tweenAlpha.duration=0.2f;
		tweenAlpha.PlayReverse();
	}
	
	public bool IsShowingTutorila(){
		return gameObject.active;
	}
}
