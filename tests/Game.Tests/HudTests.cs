/*
 * Tests the fight HUD on the fight scene. FightHud.Start waits for FightScene's fighters, then for
 * the controller's hasInitUI flag and the UI_Fighting instance, and steps one more frame before a
 * test touches the HUD. The tests then call the game directly (blood loss, the shield talent, the
 * tutorial creator's state and enabled button, dodge charges, the camera controller) or press
 * buttons through UICamera. They check the results in the HUD's labels and fill amounts, the
 * InputPool flags, Time.timeScale and the tutorial stage.
 */
using UnityEngine;
using Xunit;

/// <summary>
/// The fight with its HUD, UIPrefab/UI_Fighting as the host's tables build it.
/// </summary>
static class FightHud
{
	public static GamePlayingCtrl Start(int level = 50101002)
	{
		GamePlayingCtrl ctrl = FightScene.Start(level);
		// Both conditions are needed: the controller's flag alone does not prove that the HUD's
		// MonoInstance has been set.
		Assert.True(FightScene.RunUntil(() => ctrl.hasInitUI && MonoInstance<UI_Fighting>.instance != null));
		EngineHost.Step();
		return ctrl;
	}
}

[Collection("Engine")]
public class HudTests
{
	[Fact]
	public void BarsFollowBloodAndShield()
	{
		GamePlayingCtrl ctrl = FightHud.Start();
		UI_Fighting hud = MonoInstance<UI_Fighting>.instance;
		MyPlayerBase me = ctrl.MyPlayer.m_player;
		MyPlayerBase ai = ctrl.AIPlayer.m_player;

		// The player loses 10 and the AI loses 7. The bars must reflect both losses without any
		// extra frame.
		me.SubBloodIsDie(10, true);
		ai.SubBloodIsDie(7, false, true);
		// The fill is current over max, checked to 4 decimals. For example, 90 of 100 gives 0.9
		// and the label "90/100".
		Assert.Equal((float)me.GetCurrentBlood() / me.GetMaxBlood(), hud.spriteMyBlood.fillAmount, 4);
		Assert.Equal(me.GetCurrentBlood() + "/" + me.GetMaxBlood(), hud.labelMyBlood.text);
		Assert.Equal(ai.GetMaxBlood() - 7 + "/" + ai.GetMaxBlood(), hud.labelAIBlood.text);

		// The shield talent gives points back, up to the maximum; the count shows them.
		PlayerProperties properties = me.m_dMyPlayerBaseData.m_dPlayerProperties;
		// With 1 of 5 points and a recovery of 2, the talent brings the count to 3, which stays
		// under the maximum of 5, so the fill is 3 / 5 = 0.6.
		properties.ShieldNumber = 5;
		properties.ShieldCurrentNumber = 1;
		properties.talentAddPara.shieldPointsRecovery = 2;
		ctrl.MyControlPlayer.AddTalentShieldNumber();
		Assert.Equal("3", hud.labelShieldNumber.text);
		Assert.Equal(0.6f, hud.spriteShieldNumber.fillAmount, 4);
	}

	[Fact]
	public void ButtonTheTutorialDisabledSetsNoFlag()
	{
		FightHud.Start();
		UI_Fighting hud = MonoInstance<UI_Fighting>.instance;
		// Clearing the pool first means that no flags left over from the fight's start can mix
		// with the presses below.
		InputPool.ClearPool();

		// Only the Shield button is enabled, so the AvoidLeft press must leave all of its flags
		// false.
		UI_Manage.GetInstance().uiFightingCreator.SetCurrentEnableButtonTutorial(CenterOnButton.Shield);
		UICamera.Press(hud.buttonAvoidLeft.gameObject, true);
		UICamera.Press(hud.buttonShield.gameObject, true);
		Assert.False(InputPool.buttonAvoidLeftIsPressed || InputPool.buttonAvoidLeftIsTouching);
		Assert.True(InputPool.buttonShieldIsPressed && InputPool.buttonShieldIsTouching);

		// A release still clears the flags once the button is no longer usable.
		UI_Manage.GetInstance().uiFightingCreator.SetCurrentEnableButtonTutorial(CenterOnButton.Null);
		UICamera.Press(hud.buttonShield.gameObject, false);
		Assert.False(InputPool.buttonShieldIsPressed || InputPool.buttonShieldIsTouching);
		Assert.True(InputPool.buttonShieldIsButtonUp);
	}

	[Fact]
	public void PromptHoldsTheFightUntilItsButtonIsUsed()
	{
		FightHud.Start();
		UI_Fighting hud = MonoInstance<UI_Fighting>.instance;

		// As the tutorial's attack does at its pause point.
		GamePlayingCtrl.SetTimeScale(0f);
		UI_Manage.GetInstance().uiFightingCreator.SetFightingTutorialState(FightingTutorialState.ShowShieldDefense);
		UI_Manage.GetInstance().uiFightingCreator.SetCurrentEnableButtonTutorial(CenterOnButton.Shield);
		// Holding a touch away from the button for two runs must keep the fight frozen and the
		// prompt up. Only the enabled button releases them.
		EngineHost.SetMouse(new Vector3(10f, 10f, 0f), true);
		EngineHost.Run(2);
		Assert.Equal(0f, Time.timeScale);
		Assert.True(hud.tutorialPrompts[(int)FightingTutorialState.ShowShieldDefense].activeSelf);

		// This press sets the time scale back to 1 and hides the prompt at once, without a stepped
		// frame.
		UICamera.Press(hud.buttonShield.gameObject, true);
		Assert.Equal(1f, Time.timeScale);
		Assert.False(hud.tutorialPrompts[(int)FightingTutorialState.ShowShieldDefense].activeSelf);
	}

	/// <summary>
	/// A prompt used steps the tutorial level on; the prompt after a generate stage leaves the
	/// step to the AI's drawing of its attacks.
	/// </summary>
	[Fact]
	public void UsedPromptStepsTheTutorialOn()
	{
		// Level 50101001 is the tutorial level, so the tutorial's stage control applies here.
		FightHud.Start(50101001);
		UI_Fighting hud = MonoInstance<UI_Fighting>.instance;
		UI_Fighting_Creator creator = UI_Manage.GetInstance().uiFightingCreator;
		TutorialStageControl.SetCurrentStage(TutorialStage.Stage1_NormalAttack1_Attack_Small_Center);
		creator.SetFightingTutorialState(FightingTutorialState.ShowShieldDefense);
		creator.SetCurrentEnableButtonTutorial(CenterOnButton.Shield);
		UICamera.Press(hud.buttonShield.gameObject, true);
		// Using the prompt moves the stage from Attack_Small_Center to the next stage,
		// Attack_Small_Down.
		Assert.Equal(TutorialStage.Stage1_NormalAttack1_Attack_Small_Down, TutorialStageControl.GetCurrentStage());

		TutorialStageControl.SetCurrentStage(TutorialStage.Stage2_GenerateNormalAttack);
		creator.SetFightingTutorialState(FightingTutorialState.Stage1Dizzying);
		creator.SetCurrentEnableButtonTutorial(CenterOnButton.Null);
		// With no enabled button, any touch closes the Stage1Dizzying prompt. The stage stays at
		// Stage2_GenerateNormalAttack, because that step is left to the AI.
		EngineHost.SetMouse(new Vector3(10f, 10f, 0f), true);
		EngineHost.Step();
		Assert.False(hud.tutorialPrompts[(int)FightingTutorialState.Stage1Dizzying].activeSelf);
		Assert.Equal(TutorialStage.Stage2_GenerateNormalAttack, TutorialStageControl.GetCurrentStage());
	}

	[Fact]
	public void DodgeChargesAreSpentAndRefill()
	{
		FightHud.Start();
		UI_Fighting hud = MonoInstance<UI_Fighting>.instance;
		UIButtonAvoidCtrl avoid = UI_Manage.GetInstance().uiFightingCreator.GetAvoidCtrl();

		// Each of the MaxContinueAvoidNumber dodges succeeds. The next one fails and clears the
		// first left charge icon.
		for (int i = 0; i < ParamLoader.MaxContinueAvoidNumber; i++)
		{
			Assert.True(avoid.SubAAvoidDefend());
		}
		Assert.False(avoid.SubAAvoidDefend());
		Assert.False(hud.avoidCtrl.objectLeft[0].activeSelf);

		// One charge comes back per AvoidRebackTime of fight time.
		EngineHost.RunSeconds(ParamLoader.AvoidRebackTime + 0.1f);
		Assert.True(hud.avoidCtrl.objectRight[0].activeSelf);
		Assert.False(hud.avoidCtrl.objectRight[1].activeSelf);
		Assert.True(avoid.SubAAvoidDefend());
		Assert.False(avoid.SubAAvoidDefend());
	}

	[Fact]
	public void PauseStopsTheFightAndContinueResumes()
	{
		FightHud.Start();
		UI_Fighting hud = MonoInstance<UI_Fighting>.instance;

		Assert.True(UICamera.Click(hud.buttonPause.gameObject));
		// The step lets the pause click take effect before the time scale and the panel are
		// checked.
		EngineHost.Step();
		Assert.Equal(0f, Time.timeScale);
		Assert.True(hud.gamePause.gameObject.activeSelf);

		Assert.True(UICamera.Click(hud.gamePause.buttonContinue.gameObject));
		// The check comes after a second of run time, not at once, so the time scale must be back
		// at 1 and the panel hidden by then.
		EngineHost.RunSeconds(1f);
		Assert.Equal(1f, Time.timeScale);
		Assert.False(hud.gamePause.gameObject.activeSelf);
	}

	[Fact]
	public void CameraTurnsOnlyInAGlideThatTurns()
	{
		FightHud.Start();
		MainCameraCtrl cameraCtrl = GamePlayingCtrl.GetInstance().mainCameraCtrl;
		cameraCtrl.SetCameraPosAndAngle(CameraPos.FightingPos);
		Transform cam = cameraCtrl.cameraMove.transform;
		Vector3 startAngles = cam.eulerAngles;
		// Rotation is turned on with a 10-degree yaw, so the camera turns only for the moves that
		// use the rotation.
		cameraCtrl.cameraMove.enableRotate = true;
		cameraCtrl.cameraMove.rotateEuler = new Vector3(0f, 10f, 0f);

		// A swing's nudge moves the camera and leaves its angles.
		cameraCtrl.SetCameraMoveInterface(FingerGestures.SwipeDirection.Left);
		EngineHost.RunSeconds(1f);
		// The swing's nudge moves the camera but must leave the yaw as it was, to 2 decimals.
		Assert.Equal(startAngles.y, cam.eulerAngles.y, 2);

		// A dodge turns it and turns it back.
		cameraCtrl.SetCurrentCameraState(CameraState.MoveAway, CameraMoveType.Avoid_MoveRight);
		EngineHost.RunSeconds(1f);
		// The dodge move adds the 10-degree yaw, and Recover takes it away again.
		Assert.Equal(startAngles.y + 10f, cam.eulerAngles.y, 2);
		cameraCtrl.SetCurrentCameraState(CameraState.MoveBack, CameraMoveType.Recover);
		EngineHost.RunSeconds(1f);
		Assert.Equal(startAngles.y, cam.eulerAngles.y, 2);
	}
}
