using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The host's tables, in place of Unity's scene and prefab files: which objects each scene holds, which
/// component each prefab path holds, and how long the inspector arrays are.
/// </summary>
public static class Scenes
{
	public const string First = "TransitionScene";

	/// <summary>Prefab paths whose component is not named after the path's last part.</summary>
	static readonly Dictionary<string, Type> Prefabs = new Dictionary<string, Type>
	{
	};

	/// <summary>Inspector array lengths, as "Type.field", from the code's own constants and comments.</summary>
	static readonly Dictionary<string, int> ArrayLengths = new Dictionary<string, int>
	{
	};

	public static void Register()
	{
		EngineHost.SceneBuilder = Build;
		EngineHost.ArrayLength = (owner, field) => ArrayLengths.TryGetValue(owner.Name + "." + field, out int n) ? n : 0;
		foreach (var prefab in Prefabs)
		{
			RegisterPrefab(prefab.Key, prefab.Value);
		}
		// A screen prefab "UIPrefab/X" holds the component X, as the creators load them.
		foreach (Type t in typeof(UIBase).Assembly.GetTypes())
		{
			if (typeof(Component).IsAssignableFrom(t) && !Prefabs.ContainsValue(t))
			{
				RegisterPrefab("UIPrefab/" + t.Name, t);
			}
		}
	}

	static void RegisterPrefab(string path, Type type)
	{
		EngineHost.RegisterPrefab(path, () => EngineHost.CreateSceneObject(type.Name, type).gameObject);
	}

	/// <summary>Builds the named scene: the loading scene, or one of the arenas.</summary>
	static void Build(string scene)
	{
		if (scene == First)
		{
			if (UI_Manage.GetInstance() == null)
			{
				// The persistent objects, kept across scenes.
				Persistent<GameSystemSetting>();
				Persistent<AudioController>();
				Persistent<AndroidUnityInteract>();
				Persistent<BillingManager>();
				Persistent<UI_Manage>();
				Persistent<UIGenneratePlayer>();
			}
			EngineHost.CreateSceneObject<GameLoadingCtrl>("GameLoadingCtrl");
			return;
		}
		int arena = Array.IndexOf(ResourceString.ScenesName, scene);
		GamePlaceLoading place = EngineHost.CreateSceneObject<GamePlaceLoading>("GamePlace");
		place.currentScene = new[] { CurrentScene.Training, CurrentScene.Colosseo, CurrentScene.Castle }[arena];
		EngineHost.CreateSceneObject<UISceneCtrl>("UISceneCtrl");
		EngineHost.CreateSceneObject<ScenesInit>("ScenesInit");
		EngineHost.CreateSceneObject<GameSceneCtrl>("GameSceneCtrl");
	}

	static void Persistent<T>() where T : Component
	{
		T c = EngineHost.CreateSceneObject<T>(typeof(T).Name);
		UnityEngine.Object.DontDestroyOnLoad(c.gameObject);
	}
}
