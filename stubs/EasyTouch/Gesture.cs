// Stand-in for EasyTouch as the game uses it: Gesture's static touch events (a finger going down, moving while
// down, going up; each with its screen position), and GestureType, the kinds of gesture the game tells apart.
// There is no touch screen here: the game subscribes to the events and nothing raises them.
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
}
