// Stand-in for Unity's Input: holds what the Player or a test sets (stand-in-only setters: mousePosition,
// SetMouseButton, SetKey, SetTouches). A press set between frames counts as "down" in the next frame only.
using System.Collections.Generic;

namespace UnityEngine
{
	public static class Input
	{
		static readonly Dictionary<int, bool> mouseHeld = new Dictionary<int, bool>();
		static readonly Dictionary<int, int> mouseDownFrame = new Dictionary<int, int>();
		static readonly Dictionary<int, int> mouseUpFrame = new Dictionary<int, int>();
		static readonly Dictionary<KeyCode, bool> keyHeld = new Dictionary<KeyCode, bool>();
		static readonly Dictionary<KeyCode, int> keyDownFrame = new Dictionary<KeyCode, int>();
		static readonly Dictionary<KeyCode, int> keyUpFrame = new Dictionary<KeyCode, int>();
		static Touch[] touches = new Touch[0];

		static Input() { World.ResetHooks += Clear; }

		public static Vector3 mousePosition { get; set; }
		public static Vector3 acceleration { get; set; }
		public static bool multiTouchEnabled { get; set; } = true;
		public static int touchCount { get { return touches.Length; } }
		public static Touch GetTouch(int index) { return touches[index]; }
		public static bool anyKey { get { return keyHeld.ContainsValue(true) || mouseHeld.ContainsValue(true); } }
		public static bool anyKeyDown { get { return keyDownFrame.ContainsValue(EventFrame) || mouseDownFrame.ContainsValue(EventFrame); } }

		// a change made inside a frame shows in that frame; one made between frames shows in the next
		static int EventFrame { get { return World.inFrame ? Time.frameCount : Time.frameCount + 1; } }
		static bool Now(Dictionary<int, int> frames, int key) { int f; return frames.TryGetValue(key, out f) && f == Time.frameCount; }
		static bool Now(Dictionary<KeyCode, int> frames, KeyCode key) { int f; return frames.TryGetValue(key, out f) && f == Time.frameCount; }

		public static void SetMouseButton(int button, bool down)
		{
			bool held;
			mouseHeld.TryGetValue(button, out held);
			if (held == down) return;
			mouseHeld[button] = down;
			(down ? mouseDownFrame : mouseUpFrame)[button] = EventFrame;
		}
		public static void SetKey(KeyCode key, bool down)
		{
			bool held;
			keyHeld.TryGetValue(key, out held);
			if (held == down) return;
			keyHeld[key] = down;
			(down ? keyDownFrame : keyUpFrame)[key] = EventFrame;
		}
		public static void SetTouches(params Touch[] current) { touches = current ?? new Touch[0]; }

		public static bool GetMouseButton(int button) { bool h; return mouseHeld.TryGetValue(button, out h) && h; }
		public static bool GetMouseButtonDown(int button) { return Now(mouseDownFrame, button); }
		public static bool GetMouseButtonUp(int button) { return Now(mouseUpFrame, button); }
		public static bool GetKey(KeyCode key) { bool h; return keyHeld.TryGetValue(key, out h) && h; }
		public static bool GetKeyDown(KeyCode key) { return Now(keyDownFrame, key); }
		public static bool GetKeyUp(KeyCode key) { return Now(keyUpFrame, key); }
		public static bool GetButton(string buttonName) { return false; }
		public static bool GetButtonDown(string buttonName) { return false; }
		public static bool GetButtonUp(string buttonName) { return false; }
		public static float GetAxis(string axisName) { return 0f; }
		public static float GetAxisRaw(string axisName) { return 0f; }

		static void Clear()
		{
			mouseHeld.Clear(); mouseDownFrame.Clear(); mouseUpFrame.Clear();
			keyHeld.Clear(); keyDownFrame.Clear(); keyUpFrame.Clear();
			touches = new Touch[0];
			mousePosition = Vector3.zero;
		}
	}

	public struct Touch
	{
		public int fingerId { get; set; }
		public Vector2 position { get; set; }
		public Vector2 deltaPosition { get; set; }
		public float deltaTime { get; set; }
		public int tapCount { get; set; }
		public TouchPhase phase { get; set; }
	}
	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public enum KeyCode
	{
		None = 0, Backspace = 8, Tab = 9, Clear = 12, Return = 13, Pause = 19, Escape = 27, Space = 32,
		Alpha0 = 48, Alpha1, Alpha2, Alpha3, Alpha4, Alpha5, Alpha6, Alpha7, Alpha8, Alpha9,
		A = 97, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z,
		Delete = 127, Keypad0 = 256, Keypad1, Keypad2, Keypad3, Keypad4, Keypad5, Keypad6, Keypad7, Keypad8, Keypad9,
		KeypadEnter = 271, UpArrow = 273, DownArrow, RightArrow, LeftArrow, Insert, Home, End, PageUp, PageDown,
		F1 = 282, F2, F3, F4, F5, F6, F7, F8, F9, F10, F11, F12,
		RightShift = 303, LeftShift, RightControl, LeftControl, RightAlt, LeftAlt,
		Menu = 319, Mouse0 = 323, Mouse1, Mouse2
	}
}
