using System;
using System.IO;
using System.Reflection.Emit;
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
	/// What a new process starts with: the save store's caches and the once-per-process start flags at their
	/// first values, so no test's save leaks into the next file. (TypeInitializer.Invoke does not run a type
	/// initializer again; a call to it does.)
	/// </summary>
	public static void ResetSaveCaches()
	{
		foreach (Type type in new[] { typeof(GameDataSave), typeof(GameSystemSetting) })
		{
			DynamicMethod cctor = new DynamicMethod("Init", null, Type.EmptyTypes, type.Module, true);
			ILGenerator il = cctor.GetILGenerator();
			il.Emit(OpCodes.Call, type.TypeInitializer);
			il.Emit(OpCodes.Ret);
			cctor.CreateDelegate<Action>()();
		}
	}

	/// <summary>
	/// Steps frames until the condition holds (at most 10 s of game time).
	/// </summary>
	public static bool RunUntil(Func<bool> done)
	{
		for (int i = 0; i < 300 && !done(); i++) EngineHost.Step();
		return done();
	}
}

[Collection("Engine")]
public class ShellTests
{
	[Fact]
	public void ExitDialogCloseGivesTheMenuItsButtonsBack()
	{
		ShellScene.Start();
		UI_MainMenu.isFirstTimeStartGame = false;
		EngineHost.RegisterPrefab("UIPrefab/UI_MainMenu", () => EngineHost.CreateSceneObject<UI_MainMenu>("UI_MainMenu").gameObject);

		UI_Manage.GetInstance().HandleMessage(UI_Manage_Message.UMM_MainMenu_Show);
		UI_MainMenu menu = MonoInstance<UI_MainMenu>.instance;
		Assert.True(ShellScene.RunUntil(() => menu.buttonFighting.isEnabled));

		EngineHost.PressKey(KeyCode.Escape);
		EngineHost.Step();
		Assert.True(menu.uiExitGame.gameObject.activeSelf);
		Assert.False(menu.buttonFighting.isEnabled);
		EngineHost.Step();

		EngineHost.PressKey(KeyCode.Escape);
		Assert.True(ShellScene.RunUntil(() => !menu.uiExitGame.gameObject.activeSelf));
		Assert.True(menu.buttonFighting.isEnabled);
		Assert.True(menu.buttonSevenDay.isEnabled);
	}
}
