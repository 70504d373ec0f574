// Stand-in for Unity's AudioSource and AudioListener: they keep what the game sets; nothing is heard.
namespace UnityEngine
{
	public class AudioSource : Behaviour
	{
		public AudioClip clip { get; set; }
		public float volume { get; set; } = 1f;
		public bool loop { get; set; }
		public bool mute { get; set; }
		public void Play() { }
	}

	public class AudioListener : Behaviour { }
}
