using System;
using System.IO;
using UnityEngine;
using Xunit;

/// <summary>
/// The persistent objects of the loading scene, made the way the scene makes them, on a fresh save
/// file and an installed game.
/// </summary>
static class ShellScene
{
	public static void Start()
	{
		EngineHost.Reset();
		Scenes.Register();
		EngineHost.PlayerPrefsPath = Path.Combine(Path.GetTempPath(), "shell-" + Guid.NewGuid().ToString("N") + ".json");
		// The menus' model is not needed here.
		UIGenneratePlayer.HasGenneratePlayer = true;
		Scenes.CreatePersistent();
		EngineHost.Step();
	}

	/// <summary>
	/// Starts the program as the host does, on a fresh save file holding the given money (or on the save file
	/// of an earlier start), and runs it to the main menu.
	/// </summary>
	public static UI_MainMenu Boot(int gold = 0, int diamonds = 0, bool restart = false)
	{
		EngineHost.Reset();
		NewProcess.Reset();
		if (!restart)
		{
			EngineHost.PlayerPrefsPath = Path.Combine(Path.GetTempPath(), "shell-" + Guid.NewGuid().ToString("N") + ".json");
			GameDataSave.SaveGoldNumber(gold);
			GameDataSave.SaveDiamondNumber(diamonds);
		}
		// Other tests leave these statics of the last scene change and the once-per-process bonus.
		GameLoadingCtrl.loadingWhichScene = LoadGameScene.Loading_UI;
		UISceneCtrl.loadInterface = UIInterface.MainMenu;
		UI_MainMenu.isFirstTimeStartGame = false;
		Host.Boot();
		Host.Execute("wait 6");
		return MonoInstance<UI_MainMenu>.instance;
	}

	/// <summary>
	/// Steps frames until the condition holds (at most the given seconds of game time).
	/// </summary>
	public static bool RunUntil(Func<bool> done, float seconds = 10)
	{
		for (int i = 0; i < Mathf.RoundToInt(seconds / EngineHost.FrameStep) && !done(); i++) EngineHost.Step();
		return done();
	}
}

[Collection("Engine")]
public class ShellTests
{
	[Fact]
	public void BootsThroughTheLoadingSceneToTheMainMenu()
	{
		UI_MainMenu menu = ShellScene.Boot(1234, 56);

		Assert.Equal(ResourceString.ScenesName[2], Application.loadedLevelName);
		Assert.True(menu.IsShowing());
		Assert.True(menu.buttonFighting.isEnabled);
		Assert.False(UI_Manage.GetInstance().uiGameLoading.gameObject.activeSelf);
		Assert.Equal("1234", UI_Manage.GetInstance().uiCoinAndDiamond.uiLabelCoin.text);
		Assert.Equal("56", UI_Manage.GetInstance().uiCoinAndDiamond.uiLabelDiamond.text);
		Assert.True(AudioController.GetInstance().Music_background_menu.isPlaying);
		Assert.False(UI_Manage.GetInstance().uiWindowConfirm.gameObject.activeSelf);
	}

	[Fact]
	public void MoreGameClearsItsDotForGood()
	{
		UI_MainMenu menu = ShellScene.Boot();
		Assert.True(menu.MoreGamePoint.activeSelf);

		Host.Execute("click buttonMoreGame");
		Assert.False(menu.MoreGamePoint.activeSelf);
		Assert.False(ShellScene.Boot(restart: true).MoreGamePoint.activeSelf);
	}

	[Fact]
	public void ExitDialogCloseGivesTheMenuItsButtonsBack()
	{
		UI_MainMenu menu = ShellScene.Boot();

		Host.Execute("key escape");
		Assert.True(menu.uiExitGame.gameObject.activeSelf);
		Assert.False(menu.buttonFighting.isEnabled);

		Host.Execute("click buttonClose2");
		Assert.False(menu.uiExitGame.gameObject.activeSelf);
		Assert.True(menu.buttonFighting.isEnabled);
		Assert.True(menu.buttonSevenDay.isEnabled);
		// The same Escape that opens the dialog again does not close it at once.
		Host.Execute("key escape");
		Assert.True(menu.uiExitGame.gameObject.activeSelf);
	}
}
