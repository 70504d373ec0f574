// Stand-in for HOTween's EaseType and LoopType (namespace Holoville.HOTween): the values the game uses.
namespace Holoville.HOTween
{
	public enum EaseType
	{
		Linear,
		EaseOutSine,
		EaseOutQuad,
		EaseInOutQuad,
	}

	public enum LoopType
	{
		Restart,
		Yoyo,
	}
}
