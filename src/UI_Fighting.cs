using UnityEngine;

/// <summary>
/// The fight HUD: both blood bars, the shield count, the dodge, shield, must-kill, pause and skip
/// buttons, the swipe prompt, the hint pop-ups, the pause menu and the tutorial level's prompts.
/// Its buttons write the InputPool flags the fight states read.
/// </summary>
public class UI_Fighting : MonoInstance<UI_Fighting>, UIBase
{
	public UI_FightingButtonMustKillCtr mustKillCtrl;
	public UIButtonAvoidCtrl avoidCtrl;
	public UI_Fighting_HintsCtrl hintsCtrl;
	public UI_FightingTuCi tuCi;
	public UI_FightingGamePause gamePause;

	/// <summary>
	/// The layouts of ShowCurrentWindow: the fight controls, the blood bars and the skip button.
	/// </summary>
	public GameObject fightingWindow;
	public GameObject bloodWindow;
	public GameObject skipWindow;

	public UIButton buttonAvoidLeft;
	public UIButton buttonAvoidRight;
	public UIButton buttonShield;
	public UISprite spriteShield;
	public UIButton buttonPause;
	public UIButton buttonSkip;

	public UISprite spriteMyBlood;
	public UILabel labelMyBlood;
	public UISprite spriteAIBlood;
	public UILabel labelAIBlood;
	public UISprite spriteShieldNumber;
	public UILabel labelShieldNumber;

	/// <summary>
	/// One prompt per FightingTutorialState, in the enum's order (11).
	/// </summary>
	public GameObject[] tutorialPrompts;

	bool inputEnable = true;

	/// <summary>
	/// The one fight button the tutorial leaves usable; All_Recover leaves them all.
	/// </summary>
	CenterOnButton enableButtonTutorial = CenterOnButton.All_Recover;

	bool tutorialPromptShowing = false;

	int bleedSubBlood = 0;
	float bleedTimeLeft = 0f;
	FlexibleTimeRegulator bleedRegulator = new FlexibleTimeRegulator();

	void Start()
	{
		UIEventListener.Get(buttonAvoidLeft.gameObject).onPress = OnPressAvoidLeft;
		UIEventListener.Get(buttonAvoidRight.gameObject).onPress = OnPressAvoidRight;
		UIEventListener.Get(buttonShield.gameObject).onPress = OnPressShield;
		UIEventListener.Get(tuCi.MiddleCircle).onClick = OnClickedMiddleCircle;
		UIEventListener.Get(buttonPause.gameObject).onClick = OnClickedPause;
		UIEventListener.Get(buttonSkip.gameObject).onClick = OnClickedSkip;
	}

	void Update()
	{
		// A prompt with no button named waits for a touch anywhere; time may be frozen meanwhile.
		// The touch that closes it is the start of the swipe it asks for, so the pool gets it even
		// when the frozen fight loop has already passed this frame.
		if (tutorialPromptShowing && enableButtonTutorial == CenterOnButton.Null &&
			(Input.GetMouseButtonDown(0) || (Input.touchCount > 0 && Input.GetTouch(0).phase == TouchPhase.Began)))
		{
			InputPool.FingerTouchDown = true;
			InputPool.FingerTouchUp = false;
			InputPool.FingerTouchStartPos = Input.touchCount > 0 ? Input.GetTouch(0).position : (Vector2)Input.mousePosition;
			InputPool.FingerTouchCurrentPos = InputPool.FingerTouchStartPos;
			CloseTutorialPrompt();
		}

		// Bleed ticks once a second of fight time while it lasts.
		if (bleedTimeLeft > 0f && bleedRegulator.IsTimeEnd())
		{
			bleedTimeLeft -= 1f;
			bleedRegulator.ResetPeriodTime(1f);
			MyPlayerBase aiPlayer = GamePlayingCtrl.GetInstance().AIPlayer.m_player;
			if (aiPlayer.GetCurrentBlood() > 0)
			{
				aiPlayer.SetCurrentBlood(Mathf.Max(0, aiPlayer.GetCurrentBlood() - bleedSubBlood));
				ShowUILabel(HintsType.SubAIBlood, -bleedSubBlood);
				if (aiPlayer.GetCurrentBlood() < 1)
				{
					bleedTimeLeft = 0f;
					MessageDispatcher.GetInstance().DispatchMsg(MessageDispatcher.SENDER_ID_IRRELEVANT,
						GamePlayingCtrl.GetInstance().m_dGPCEntity.ID(), FSMMessageType.GameFightingDie);
				}
			}
		}
	}

	public void Show()
	{
		gameObject.SetActiveRecursively(true);
		gamePause.gameObject.SetActiveRecursively(false);
		tuCi.gameObject.SetActiveRecursively(false);
		hintsCtrl.gameObject.SetActiveRecursively(false);
		for (int i = 0; i < tutorialPrompts.Length; i++)
		{
			tutorialPrompts[i].SetActiveRecursively(false);
		}
		tutorialPromptShowing = false;
		SetCurrentEnableButtonTutorial(CenterOnButton.All_Recover);
		bleedTimeLeft = 0f;
		ShowCurrentWindow(UIPlayingCurrentWindow.FightingWindow);
		EnableButtons();
		UpdateBlood();
		UpdateShieldNumber();
	}

	public void Hide()
	{
		gameObject.SetActiveRecursively(false);
	}

	public void EnableButtons()
	{
		inputEnable = true;
		mustKillCtrl.EnableButtons();
	}

	public void DisableButtons()
	{
		inputEnable = false;
		mustKillCtrl.DisableButtons();
	}

	public bool IsShowing()
	{
		return gameObject.active;
	}

	/// <summary>
	/// The money shows on the result screens, whose coin and diamond labels a purchase refreshes.
	/// </summary>
	public void UpdateMoney()
	{
		UI_Manage.GetInstance().FindScreen<UI_FightingWinCtrl>().UpdateMoney();
		UI_Manage.GetInstance().FindScreen<UI_FightingLoseMasterCtrl>().UpdateMoney();
	}

	public void UpdateBlood()
	{
		MyPlayerBase myPlayer = GamePlayingCtrl.GetInstance().MyPlayer.m_player;
		MyPlayerBase aiPlayer = GamePlayingCtrl.GetInstance().AIPlayer.m_player;
		spriteMyBlood.fillAmount = (float)myPlayer.GetCurrentBlood() / (float)myPlayer.GetMaxBlood();
		labelMyBlood.text = myPlayer.GetCurrentBlood().ToString() + "/" + myPlayer.GetMaxBlood().ToString();
		spriteAIBlood.fillAmount = (float)aiPlayer.GetCurrentBlood() / (float)aiPlayer.GetMaxBlood();
		labelAIBlood.text = aiPlayer.GetCurrentBlood().ToString() + "/" + aiPlayer.GetMaxBlood().ToString();
	}

	public void UpdateShieldNumber()
	{
		PlayerProperties properties = GamePlayingCtrl.GetInstance().MyPlayer.m_player.m_dMyPlayerBaseData.m_dPlayerProperties;
		labelShieldNumber.text = properties.ShieldCurrentNumber.ToString();
		spriteShieldNumber.fillAmount = properties.ShieldNumber > 0 ? (float)properties.ShieldCurrentNumber / (float)properties.ShieldNumber : 0f;
	}

	public void ShowHints(HintsType hintsType)
	{
		hintsCtrl.ShowHints(hintsType);
	}

	public void SetHintsActive(HintsType hintsType, bool active)
	{
		hintsCtrl.SetHintsActive(hintsType, active);
	}

	/// <summary>
	/// A signed number over a fighter: negative for a loss, positive for a gain. Every change of
	/// the shield is shown this way, so the shield count is refreshed with it.
	/// </summary>
	public void ShowUILabel(HintsType hintsType, int number)
	{
		hintsCtrl.ShowLabels(hintsType, number > 0 ? "+" + number.ToString() : number.ToString());
		if (hintsType == HintsType.SubShield)
		{
			UpdateShieldNumber();
		}
	}

	public void ShowCombo(int combo)
	{
		hintsCtrl.ShowCombo(combo);
	}

	public void ShowCurrentWindow(UIPlayingCurrentWindow window)
	{
		fightingWindow.SetActiveRecursively(window == UIPlayingCurrentWindow.FightingWindow);
		bloodWindow.SetActiveRecursively(window == UIPlayingCurrentWindow.FightingWindow || window == UIPlayingCurrentWindow.JustBloodWindow);
		skipWindow.SetActiveRecursively(window == UIPlayingCurrentWindow.SkipUI);
		if (window == UIPlayingCurrentWindow.FightingWindow)
		{
			// The must-kill ring shows only while it is still filling, and the dodge icons show the
			// charges left.
			mustKillCtrl.Show();
			avoidCtrl.SetCurrentAvoidNumber();
		}
	}

	public void SetCurrentTouchFightingEnable(ShowFightingTuCi showTuCi)
	{
		SetCurrentTouchFightingEnable(showTuCi, FingerGestures.SwipeDirection.None);
	}

	public void SetCurrentTouchFightingEnable(ShowFightingTuCi showTuCi, FingerGestures.SwipeDirection dir)
	{
		tuCi.Show(showTuCi, dir);
	}

	/// <summary>
	/// Puts the middle circle over a point of the fight: from the fight camera to the screen, and
	/// from the screen into the HUD, which is laid out in screen pixels around the screen's centre.
	/// </summary>
	public void SetCurrentTouchFightingPos(Transform pos)
	{
		Vector3 screenPos = GamePlayingCtrl.GetInstance().mainCameraCtrl.camera.WorldToScreenPoint(pos.position);
		tuCi.MiddleCircle.transform.position = transform.TransformPoint(new Vector3(screenPos.x - Screen.width * 0.5f, screenPos.y - Screen.height * 0.5f, 0f));
	}

	public UI_FightingButtonMustKillCtr GetMustKillCtrl()
	{
		return mustKillCtrl;
	}

	public UIButtonAvoidCtrl GetAvoidCtrl()
	{
		return avoidCtrl;
	}

	public void ResetAvoidNumber()
	{
		avoidCtrl.ResetAvoidNumber();
	}

	public void SetDefendButtonBackground(bool isNormal)
	{
		string spriteName = isNormal ? "shield_1" : "shield_2";
		spriteShield.spriteName = spriteName;
		buttonShield.normalSprite = spriteName;
	}

	/// <summary>
	/// The bleed talent: the AI loses subBlood each second for durationTime seconds of fight time.
	/// A new bleed replaces the running one.
	/// </summary>
	public void SetAIBleedOn(int subBlood, float durationTime)
	{
		bleedSubBlood = subBlood;
		bleedTimeLeft = durationTime;
		bleedRegulator.ResetPeriodTime(1f);
	}

	/// <summary>
	/// Tutorial: only the named button is usable (Null leaves none); All_Recover frees them all.
	/// </summary>
	public void SetCurrentEnableButtonTutorial(CenterOnButton button)
	{
		enableButtonTutorial = button;
		buttonShield.isEnabled = TutorialAllows(CenterOnButton.Shield);
		buttonAvoidLeft.isEnabled = TutorialAllows(CenterOnButton.AvoidLeft);
		buttonAvoidRight.isEnabled = TutorialAllows(CenterOnButton.AvoidRight);
	}

	/// <summary>
	/// Shows the tutorial prompt for this step. The fight is often frozen meanwhile; the prompt
	/// closes, and the fight goes on, when the player uses the button named for it, or touches the
	/// screen when none is named.
	/// </summary>
	public void SetFightingTutorialState(FightingTutorialState state)
	{
		for (int i = 0; i < tutorialPrompts.Length; i++)
		{
			tutorialPrompts[i].SetActiveRecursively(i == (int)state);
		}
		tutorialPromptShowing = true;
	}

	public void GamePauseButtonClicked(GamePauseButton button)
	{
		switch (button)
		{
			case GamePauseButton.Continue:
			case GamePauseButton.Close:
				gamePause.DisableButtons();
				gamePause.PlayDisappearAni();
				GamePlayingCtrl.RecoverTimeScale();
				EnableButtons();
				break;
			case GamePauseButton.Quit:
				gamePause.DisableButtons();
				GamePlayingCtrl.RecoverTimeScale();
				GamePlayingCtrl.GetInstance().LoadScene();
				break;
			case GamePauseButton.Setting:
				gamePause.DisableButtons();
				UI_Setting.whichCallMe = WhichCallSetting.GamePause;
				UI_Manage.GetInstance().HandleMessage(UI_Manage_Message.UMM_Setting_Show);
				break;
			case GamePauseButton.Retry:
				// The same level again from its start, through the loading scene as the level
				// screen starts it.
				gamePause.DisableButtons();
				GamePlayingCtrl.RecoverTimeScale();
				UI_Manage.GetInstance().HandleMessage(UI_Manage_Message.UMM_Fighting_Hide);
				GameLoadingCtrl.loadingWhichScene = LoadGameScene.Loading_Playing;
				Application.LoadLevel("TransitionScene");
				break;
		}
	}

	bool TutorialAllows(CenterOnButton button)
	{
		return enableButtonTutorial == CenterOnButton.All_Recover || enableButtonTutorial == button;
	}

	bool IsButtonUsable(CenterOnButton button)
	{
		return inputEnable && TutorialAllows(button);
	}

	/// <summary>
	/// The named button was used, or the screen touched: the prompt goes and frozen time runs again.
	/// </summary>
	void CloseTutorialPrompt()
	{
		for (int i = 0; i < tutorialPrompts.Length; i++)
		{
			tutorialPrompts[i].SetActiveRecursively(false);
		}
		tutorialPromptShowing = false;
		// Each prompt is a step of the tutorial level; a generate stage steps on when the AI draws its attacks.
		TutorialStage stage = TutorialStageControl.GetCurrentStage();
		if (stage != TutorialStage.Stage1_GenerateCombineAttack && stage != TutorialStage.Stage2_GenerateNormalAttack && stage != TutorialStage.Stage3_GenerateOtherAttack)
		{
			TutorialStageControl.SetNextStage();
		}
		if (Time.timeScale < 0.0001f)
		{
			GamePlayingCtrl.RecoverTimeScale();
		}
	}

	void OnPressAvoidLeft(GameObject button, bool isPressed)
	{
		if (isPressed && !IsButtonUsable(CenterOnButton.AvoidLeft))
		{
			return;
		}
		InputPool.buttonAvoidLeftIsPressed = isPressed;
		InputPool.buttonAvoidLeftIsTouching = isPressed;
		InputPool.buttonAvoidLeftIsButtonUp = !isPressed;
		if (isPressed && tutorialPromptShowing && enableButtonTutorial == CenterOnButton.AvoidLeft)
		{
			CloseTutorialPrompt();
		}
	}

	void OnPressAvoidRight(GameObject button, bool isPressed)
	{
		if (isPressed && !IsButtonUsable(CenterOnButton.AvoidRight))
		{
			return;
		}
		InputPool.buttonAvoidRightIsPressed = isPressed;
		InputPool.buttonAvoidRightIsTouching = isPressed;
		InputPool.buttonAvoidRightIsButtonUp = !isPressed;
		if (isPressed && tutorialPromptShowing && enableButtonTutorial == CenterOnButton.AvoidRight)
		{
			CloseTutorialPrompt();
		}
	}

	void OnPressShield(GameObject button, bool isPressed)
	{
		if (isPressed && !IsButtonUsable(CenterOnButton.Shield))
		{
			return;
		}
		InputPool.buttonShieldIsPressed = isPressed;
		InputPool.buttonShieldIsTouching = isPressed;
		InputPool.buttonShieldIsButtonUp = !isPressed;
		if (isPressed && tutorialPromptShowing && enableButtonTutorial == CenterOnButton.Shield)
		{
			CloseTutorialPrompt();
		}
	}

	void OnClickedMiddleCircle(GameObject button)
	{
		if (!inputEnable)
		{
			return;
		}
		InputPool.buttonTouchFightingIsClicked = true;
	}

	void OnClickedPause(GameObject button)
	{
		if (!inputEnable)
		{
			return;
		}
		AudioController.GetInstance().PlaySound(AudioName.SFX_button_click);
		DisableButtons();
		GamePlayingCtrl.SetTimeScale(0f);
		gamePause.Show(this);
	}

	/// <summary>
	/// Skips the transition: the player's transition state hands Transition_GiveUp on to the AI.
	/// </summary>
	void OnClickedSkip(GameObject button)
	{
		if (!inputEnable)
		{
			return;
		}
		AudioController.GetInstance().PlaySound(AudioName.SFX_button_click);
		MessageDispatcher.GetInstance().DispatchMsg(MessageDispatcher.SENDER_ID_IRRELEVANT,
			GamePlayingCtrl.GetInstance().MyControlPlayer.ID(), FSMMessageType.Transition_GiveUp);
	}
}
