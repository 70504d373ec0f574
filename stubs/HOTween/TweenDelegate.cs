// Stand-in for HOTween's callback types: TweenDelegate (namespace Holoville.HOTween.Core) and TweenEvent,
// what a callback with parameters receives (namespace Holoville.HOTween).
namespace Holoville.HOTween.Core
{
	public static class TweenDelegate
	{
		public delegate void TweenCallback();
		public delegate void TweenCallbackWParms(TweenEvent p_callbackData);
	}
}

namespace Holoville.HOTween
{
	public class TweenEvent
	{
		/// <summary>
		/// Empty here; HOTween's TweenEvent carries the tween and the callback's parameters.
		/// </summary>
		internal TweenEvent() { }
	}
}
