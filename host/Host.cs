using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;

/// <summary>
/// Does Unity's part for the game: builds the scenes from the tables in Scenes, runs the frame loop
/// and turns typed commands into input, as a player's touches and clicks would.
/// </summary>
public static class Host
{
	/// <summary>Seconds of frames run after each command, so that tweens and short waits finish.</summary>
	const float SettleSeconds = 1.5f;

	static readonly Dictionary<string, Vector2> SwipeVectors = new Dictionary<string, Vector2>
	{
		{ "left", new Vector2(-1, 0) }, { "right", new Vector2(1, 0) },
		{ "up", new Vector2(0, 1) }, { "down", new Vector2(0, -1) },
		{ "upleft", new Vector2(-1, 1) }, { "upright", new Vector2(1, 1) },
		{ "downleft", new Vector2(-1, -1) }, { "downright", new Vector2(1, -1) },
	};

	/// <summary>Sets up the engine stand-in's hooks and loads the first scene.</summary>
	public static void Boot()
	{
		Scenes.Register();
		// One fixed sequence of random numbers, so that a typed session plays out the same each time.
		UnityEngine.Random.seed = 1;
		Application.LoadLevel(Scenes.First);
		EngineHost.Step();
	}

	/// <summary>Runs one typed command; unknown commands are reported.</summary>
	public static void Execute(string line)
	{
		string[] words = line.Trim().Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
		if (words.Length == 0 || words[0].StartsWith("#"))
		{
			return;
		}
		string arg = words.Length > 1 ? words[1] : null;
		switch (words[0])
		{
			case "click":
				UICamera.Click(Find(arg));
				break;
			case "press":
			case "release":
				UICamera.Press(Find(arg), words[0] == "press");
				break;
			case "drag":
				UICamera.Drag(Find(arg), Find(words.Length > 2 ? words[2] : null));
				break;
			case "key":
				EngineHost.PressKey((KeyCode)Enum.Parse(typeof(KeyCode), arg, true));
				break;
			case "swipe":
				// "swipe left right left": directions 0.5 s apart, as a finger swipes within the game's combo gap (ParamLoader.ContinueJuedeTimeBetween).
				for (int i = 1; i < words.Length; i++)
				{
					if (i > 1) EngineHost.RunSeconds(0.5f);
					Swipe(SwipeVectors[words[i].ToLowerInvariant()]);
				}
				break;
			case "tap":
				Swipe(Vector2.zero);
				break;
			case "wait":
				EngineHost.RunSeconds(float.Parse(arg, CultureInfo.InvariantCulture));
				return;
			case "show":
				Show();
				return;
			case "quit":
				Application.Quit();
				return;
			default:
				Console.WriteLine("unknown command: " + line);
				return;
		}
		EngineHost.RunSeconds(SettleSeconds);
	}

	/// <summary>The first active object with that name, in scene order, an enabled button before a disabled one ("NAME#N": the Nth of that name); null (and a line) when none.</summary>
	public static GameObject Find(string name)
	{
		string[] parts = (name ?? "").Split('#');
		GameObject[] named = EngineHost.AllObjects().Where(o => o.name == parts[0] && o.activeInHierarchy).ToArray();
		// A screen opened over another leaves the caller's same-named buttons shown but disabled: the usable one is meant.
		GameObject found = parts.Length > 1 ? named.Skip(int.Parse(parts[1]) - 1).FirstOrDefault()
			: named.FirstOrDefault(o => o.GetComponent<UIButton>() == null || o.GetComponent<UIButton>().isEnabled) ?? named.FirstOrDefault();
		if (found == null)
		{
			Console.WriteLine("no active object named " + name);
		}
		return found;
	}

	/// <summary>A finger drawn from the screen centre along dir over a few frames (a tap when dir is zero).</summary>
	static void Swipe(Vector2 dir)
	{
		Vector2 start = new Vector2(Screen.width / 2f, Screen.height / 2f);
		const int steps = 5;
		for (int i = 0; i <= steps + 1; i++)
		{
			TouchPhase phase = i == 0 ? TouchPhase.Began : i > steps ? TouchPhase.Ended : TouchPhase.Moved;
			Vector2 pos = start + dir.normalized * 300f * Mathf.Min(i, steps) / steps;
			EngineHost.SetTouches(new Touch { fingerId = 0, position = pos, phase = phase });
			EngineHost.Step();
		}
	}

	/// <summary>A bare object on a screen (a lock, a dot), not a tween's end point.</summary>
	static bool IsMarker(Transform t)
	{
		if (t.parent == null || t.GetComponents<Component>().Length > 1 || t.childCount > 0 || t.parent.GetComponents<TweenTransform>().Any(tween => tween.from == t || tween.to == t))
		{
			return false;
		}
		for (Transform p = t.parent; p != null; p = p.parent)
		{
			if (p.GetComponents<Component>().Any(c => c is UIBase && !c.GetType().Name.EndsWith("_Creator")))
			{
				return true;
			}
		}
		return false;
	}

	/// <summary>Prints the active screens, labels with their text, buttons with their state, bare marker objects (a lock, a dot) and the sounds playing.</summary>
	public static void Show()
	{
		foreach (GameObject o in EngineHost.AllObjects().Where(o => o.activeInHierarchy))
		{
			if (IsMarker(o.transform)) Console.WriteLine("object " + o.name);
			foreach (Component c in o.GetComponents<Component>())
			{
				if (c is UIBase && !c.GetType().Name.EndsWith("_Creator"))
				{
					Console.WriteLine("screen " + c.GetType().Name);
				}
				else if (c is UILabel label && !string.IsNullOrEmpty(label.text))
				{
					Console.WriteLine("label " + o.name + ": " + label.text);
				}
				else if (c is UIButton button)
				{
					Console.WriteLine("button " + o.name + (button.isEnabled ? "" : " (disabled)"));
				}
				else if (c is AudioSource audio && audio.isPlaying)
				{
					Console.WriteLine("sound " + o.name);
				}
			}
		}
	}
}
