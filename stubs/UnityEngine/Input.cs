// Stand-in for the Unity engine: Input (keys, mouse, touches), fed by the host through EngineHost one frame at a time.
using System.Collections.Generic;

namespace UnityEngine
{
	/// <summary>The input of the current frame.</summary>
	public static class Input
	{
		static readonly HashSet<KeyCode> pendingKeys = new HashSet<KeyCode>();
		static HashSet<KeyCode> keysDown = new HashSet<KeyCode>();
		static HashSet<KeyCode> keysUp = new HashSet<KeyCode>();
		static Vector3 pendingMouse;
		static bool pendingHeld, mouseHeld, mouseDown, mouseUp;
		static Touch[] pendingTouches;
		static Touch[] frameTouches = new Touch[0];

		public static bool GetKey(KeyCode key) { return keysDown.Contains(key); }
		public static bool GetKeyDown(KeyCode key) { return keysDown.Contains(key); }
		public static bool GetKeyUp(KeyCode key) { return keysUp.Contains(key); }

		/// <summary>Only the left button (0) is ever pressed.</summary>
		public static bool GetMouseButton(int button) { return button == 0 && mouseHeld; }
		public static bool GetMouseButtonDown(int button) { return button == 0 && mouseDown; }
		public static bool GetMouseButtonUp(int button) { return button == 0 && mouseUp; }
		public static Vector3 mousePosition { get; private set; }

		public static int touchCount { get { return frameTouches.Length; } }
		public static Touch GetTouch(int index) { return frameTouches[index]; }

		/// <summary>A key pressed for the coming frame goes up the frame after.</summary>
		internal static void PressKey(KeyCode key) { pendingKeys.Add(key); }

		internal static void SetMouse(Vector3 position, bool held)
		{
			pendingMouse = position;
			pendingHeld = held;
		}

		internal static void SetTouches(Touch[] touches) { pendingTouches = touches; }

		/// <summary>Takes what the host set as this frame's input.</summary>
		internal static void BeginFrame()
		{
			keysUp = keysDown;
			keysDown = new HashSet<KeyCode>(pendingKeys);
			pendingKeys.Clear();
			mouseDown = pendingHeld && !mouseHeld;
			mouseUp = !pendingHeld && mouseHeld;
			mouseHeld = pendingHeld;
			mousePosition = pendingMouse;
			frameTouches = pendingTouches ?? new Touch[0];
			pendingTouches = null;
		}

		internal static void Reset()
		{
			pendingKeys.Clear();
			keysDown = new HashSet<KeyCode>();
			keysUp = new HashSet<KeyCode>();
			pendingMouse = mousePosition = Vector3.zero;
			pendingHeld = mouseHeld = mouseDown = mouseUp = false;
			pendingTouches = null;
			frameTouches = new Touch[0];
		}
	}
}
