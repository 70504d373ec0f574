// Stand-in for EasyTouch as the game uses it: Gesture's static touch events (a finger going down, moving while
// down, going up; each with its screen position), and GestureType, the kinds of gesture the game tells apart.
// There is no touch screen here: a test raises the events through the stand-in-only RaiseTouchDown / RaiseTouch /
// RaiseTouchUp.
using UnityEngine;

public enum GestureType
{
	None,
	Tap,
	LeftSwap,
	RightSwap,
	UpSwap,
	DownSwap,
}

public class Gesture
{
	public delegate void TouchHandler(Vector2 position);

	public static event TouchHandler onTouchDownE;
	public static event TouchHandler onTouchE;
	public static event TouchHandler onTouchUpE;

	// Stand-in only: a finger goes down at position.
	public static void RaiseTouchDown(Vector2 position)
	{
		if (onTouchDownE != null) onTouchDownE(position);
	}

	// Stand-in only: the finger, still down, is at position.
	public static void RaiseTouch(Vector2 position)
	{
		if (onTouchE != null) onTouchE(position);
	}

	// Stand-in only: the finger goes up at position.
	public static void RaiseTouchUp(Vector2 position)
	{
		if (onTouchUpE != null) onTouchUpE(position);
	}
}
