// Stand-in for Unity's Time: stepped by FrameLoop.RunFrame, never read from the wall clock.
namespace UnityEngine
{
	public static class Time
	{
		static float scale = 1f;

		public static float deltaTime { get; private set; }
		public static float time { get; private set; }
		public static float realtimeSinceStartup { get; private set; }
		public static int frameCount { get; private set; }
		public static float timeScale
		{
			get { return scale; }
			set { scale = value < 0f ? 0f : value; }
		}

		internal static void Advance(float dt)
		{
			frameCount++;
			// Unlike Unity, which caps deltaTime at maximumDeltaTime, this stub scales dt with no
			// cap.
			deltaTime = dt * scale;
			time += deltaTime;
			realtimeSinceStartup += dt;
		}
		internal static void ResetClock()
		{
			scale = 1f;
			deltaTime = time = realtimeSinceStartup = 0f;
			frameCount = 0;
		}
	}
}
