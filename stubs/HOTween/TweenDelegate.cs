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
		public Tweener tween { get; private set; }
		public object[] parms { get; private set; }

		internal TweenEvent(Tweener tween, object[] parms)
		{
			this.tween = tween;
			this.parms = parms;
		}
	}
}
