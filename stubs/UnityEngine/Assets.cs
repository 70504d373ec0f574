// Stand-in for Unity's asset types (Texture, Texture2D, AudioClip, Material, Shader, Sprite, AssetBundle ...):
// values the game sets and reads are kept; nothing is drawn or played.
using System;

namespace UnityEngine
{
	public class Texture : Object { }

	public class Texture2D : Texture { }

	public class AudioClip : Object
	{
		public float length { get; }
	}

	public class AssetBundle : Object
	{
		public void Unload(bool unloadAllLoadedObjects) { }
	}
}
