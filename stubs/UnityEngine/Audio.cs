// Stand-in for Unity's AudioSource and AudioListener: they keep what the game sets; nothing is heard.
// A playing source counts as playing until Stop (a clip of known length stops after it, in game time).
namespace UnityEngine
{
	public class AudioSource : Behaviour
	{
		float playStart = -1f;
		public AudioClip clip { get; set; }
		public float volume { get; set; } = 1f;
		public float pitch { get; set; } = 1f;
		public bool loop { get; set; }
		public bool mute { get; set; }
		public bool playOnAwake { get; set; } = true;
		public float time { get; set; }
		public int priority { get; set; } = 128;
		public float spatialBlend { get; set; }
		public bool isPlaying
		{
			get
			{
				if (playStart < 0f) return false;
				if (!loop && clip != null && clip.length > 0f && Time.time - playStart >= clip.length) playStart = -1f;
				return playStart >= 0f;
			}
		}
		public void Play() { playStart = Time.time; }
		public void Play(ulong delay) { Play(); }
		public void PlayDelayed(float delay) { Play(); }
		public void Stop() { playStart = -1f; }
		public void Pause() { playStart = -1f; }
		public void UnPause() { Play(); }
		public void PlayOneShot(AudioClip clip) { }
		public void PlayOneShot(AudioClip clip, float volumeScale) { }
		public static void PlayClipAtPoint(AudioClip clip, Vector3 position) { }
		public static void PlayClipAtPoint(AudioClip clip, Vector3 position, float volume) { }
	}

	public class AudioListener : Behaviour
	{
		public static float volume { get; set; } = 1f;
		public static bool pause { get; set; }
	}
}
