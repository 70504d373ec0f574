// Stand-in for Unity's Input: holds what the Player or a test sets (stand-in-only setters: mousePosition,
// SetMouseButton, SetKey). A press set between frames counts as "down" in the next frame only.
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

		static Input() { World.ResetHooks += Clear; }

		public static Vector3 mousePosition { get; set; }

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

		public static bool GetMouseButton(int button) { bool h; return mouseHeld.TryGetValue(button, out h) && h; }
		public static bool GetMouseButtonDown(int button) { return Now(mouseDownFrame, button); }
		public static bool GetMouseButtonUp(int button) { return Now(mouseUpFrame, button); }
		public static bool GetKeyDown(KeyCode key) { return Now(keyDownFrame, key); }

		static void Clear()
		{
			mouseHeld.Clear(); mouseDownFrame.Clear(); mouseUpFrame.Clear();
			keyHeld.Clear(); keyDownFrame.Clear(); keyUpFrame.Clear();
			mousePosition = Vector3.zero;
		}
	}

	public enum KeyCode
	{
		Escape = 27, R = 114, T = 116
	}
}
