// Stand-in for Unity's Input: holds what a test sets (stand-in-only setters: mousePosition, SetKey). A press set
// between frames counts as "down" in the next frame only.
using System.Collections.Generic;

namespace UnityEngine
{
	public static class Input
	{
		static readonly Dictionary<KeyCode, bool> keyHeld = new Dictionary<KeyCode, bool>();
		static readonly Dictionary<KeyCode, int> keyDownFrame = new Dictionary<KeyCode, int>();

		static Input() { World.ResetHooks += Clear; }

		public static Vector3 mousePosition { get; set; }

		// a change made inside a frame shows in that frame; one made between frames shows in the next
		static int EventFrame { get { return World.inFrame ? Time.frameCount : Time.frameCount + 1; } }
		static bool Now(Dictionary<KeyCode, int> frames, KeyCode key) { int f; return frames.TryGetValue(key, out f) && f == Time.frameCount; }

		public static void SetKey(KeyCode key, bool down)
		{
			bool held;
			keyHeld.TryGetValue(key, out held);
			if (held == down) return;
			keyHeld[key] = down;
			if (down) keyDownFrame[key] = EventFrame;
		}

		public static bool GetKeyDown(KeyCode key) { return Now(keyDownFrame, key); }

		static void Clear()
		{
			keyHeld.Clear(); keyDownFrame.Clear();
			mousePosition = Vector3.zero;
		}
	}

	public enum KeyCode
	{
		Escape = 27, R = 114, T = 116
	}
}
