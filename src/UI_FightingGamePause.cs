/*
 * Runs the fight's pause panel. Show activates it, fades it in through the alpha tween and enables
 * input, while PlayDisappearAni fades it out. Both fades end in FinishDisappear, which either
 * deactivates the panel or shows the Android feature view. The five buttons and the Escape key
 * share one handler that passes the matching GamePauseButton to the UI_Fighting given to Show.
 */
using UnityEngine;

public class UI_FightingGamePause : MonoBehaviour
{
	[HideInInspector]
	public UI_Fighting uiFighting;
	
	public UIButton buttonContinue;
	public UIButton buttonQuit;
	public UIButton buttonClose;
	public UIButton buttonSetting;
	public UIButton buttonRetry;
	
	public TweenAlpha tweenAlpha;
	
	bool inputEnable = true;

	/// <summary>
	/// Tells FinishDisappear which fade just ended; each Play method sets it before starting the
	/// tween.
	/// </summary>
	bool isDisappear = true;
	
	void Awake()
	{
		// One callback serves both fade directions, so it has to read isDisappear.
		EventDelegate.Add(tweenAlpha.onFinished, FinishDisappear);
	}

	void Start()
	{
		UIEventListener.Get(buttonContinue.gameObject).onClick = ButtonOnClicked;
		UIEventListener.Get(buttonQuit.gameObject).onClick = ButtonOnClicked;
		UIEventListener.Get(buttonClose.gameObject).onClick = ButtonOnClicked;
		UIEventListener.Get(buttonSetting.gameObject).onClick = ButtonOnClicked;
		UIEventListener.Get(buttonRetry.gameObject).onClick = ButtonOnClicked;
	}
	
	void Update()
	{
		// DisableButtons clears this flag, which also stops Escape from acting.
		if (inputEnable == false)	return;
		
		if (Input.GetKeyDown(KeyCode.Escape))
		{
			// Escape acts like the close button.
			ButtonOnClicked(buttonClose.gameObject);
		}
	}
	
	/// <summary>
	/// Matches the sender by GameObject, and needs uiFighting to have been set by Show first.
	/// </summary>
	void ButtonOnClicked(GameObject button)
	{
		AndroidUnityInteract.hideFeatureView();
		
		AudioController.GetInstance().PlaySound(AudioName.SFX_button_click);

		if (button == buttonContinue.gameObject)
		{
			uiFighting.GamePauseButtonClicked(GamePauseButton.Continue);
		}
		else if (button == buttonQuit.gameObject)
		{
			uiFighting.GamePauseButtonClicked(GamePauseButton.Quit);
		}
		else if (button == buttonClose.gameObject)
		{
			uiFighting.GamePauseButtonClicked(GamePauseButton.Close);
		}
		else if (button == buttonSetting.gameObject)
		{
			uiFighting.GamePauseButtonClicked(GamePauseButton.Setting);
		}
		else if (button == buttonRetry.gameObject)
		{
			uiFighting.GamePauseButtonClicked(GamePauseButton.Retry);
		}		
		
	}
	
	public void Show(UI_Fighting uiParent)
	{
		uiFighting = uiParent;
		gameObject.SetActiveRecursively(true);
		PlayAppearAni();
		
		EnableButtons();
	}
	
	public void EnableButtons()
	{
		inputEnable = true;
		buttonContinue.isEnabled = true;
		buttonQuit.isEnabled = true;
		buttonRetry.isEnabled = true;
		buttonClose.isEnabled = true;
		buttonSetting.isEnabled = true;
	}
	
	public void DisableButtons()
	{
		inputEnable = false;
		buttonContinue.isEnabled = false;
		buttonQuit.isEnabled = false;
		buttonRetry.isEnabled = false;
		buttonClose.isEnabled = false;
		buttonSetting.isEnabled = false;

	}
	
	public void PlayDisappearAni()
	{
		AndroidUnityInteract.hideFeatureView();
		
		isDisappear = true;
		tweenAlpha.enabled = true;
		tweenAlpha.PlayReverse();
		
	}
	
	public void PlayAppearAni()
	{
		isDisappear = false;
		tweenAlpha.enabled = true;
		tweenAlpha.PlayForward();
		// Resetting after the direction is chosen makes each fade-in start from the beginning.
		tweenAlpha.ResetToBeginning();
	}
	
	public void FinishDisappear()
	{
		if (isDisappear)
		{
			tweenAlpha.enabled = false;
			// The panel is deactivated only once the fade-out has finished.
			gameObject.SetActiveRecursively(false);
		}
		else
		{
			AndroidUnityInteract.showFeatureView(AndroidUnityInteract.FeatureViewPosType.MIDDLE);
			tweenAlpha.enabled = false;
		}
	}
	
}
