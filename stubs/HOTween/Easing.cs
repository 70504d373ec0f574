// Stand-in for HOTween's easing equations (namespace Holoville.HOTween.Core.Easing): each maps the time
// elapsed in a loop (0..duration) to the share of the change done (0..1), for the EaseType values used.
namespace Holoville.HOTween.Core.Easing
{
	public static class Linear
	{
		/// <summary>
		/// Unlike HOTween's, these omit start and change values.
		/// </summary>
		public static float EaseNone(float time, float duration)
		{
			return time / duration;
		}
	}

	public static class Sine
	{
		public static float EaseOut(float time, float duration)
		{
			return (float)System.Math.Sin(time / duration * (System.Math.PI / 2));
		}
	}

	public static class Quad
	{
		public static float EaseOut(float time, float duration)
		{
			float t = time / duration;
			return -t * (t - 2f);
		}

		public static float EaseInOut(float time, float duration)
		{
			float t = time / (duration * 0.5f);
			if (t < 1f) return 0.5f * t * t;
			t -= 1f;
			return -0.5f * (t * (t - 2f) - 1f);
		}
	}
}
