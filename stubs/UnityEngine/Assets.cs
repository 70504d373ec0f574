// Stand-in for Unity's asset types (Texture, Texture2D, AudioClip, Material, Shader, Sprite, AssetBundle ...):
// values the game sets and reads are kept; nothing is drawn or played.
using System;

namespace UnityEngine
{
	public class Texture : Object
	{
		public virtual int width { get; set; }
		public virtual int height { get; set; }
		public FilterMode filterMode { get; set; }
		public TextureWrapMode wrapMode { get; set; }
	}

	public class Texture2D : Texture
	{
		public Texture2D() { }
		public Texture2D(int width, int height) { this.width = width; this.height = height; }
		public Texture2D(int width, int height, TextureFormat format, bool mipmap) : this(width, height) { }
		public bool LoadImage(byte[] data) { return data != null && data.Length > 0; }
		public void Apply() { }
		public Color GetPixel(int x, int y) { return Color.white; }
		public void SetPixel(int x, int y, Color color) { }
		public byte[] EncodeToPNG() { return new byte[0]; }
	}
	public enum TextureFormat { Alpha8 = 1, ARGB4444 = 2, RGB24 = 3, RGBA32 = 4, ARGB32 = 5, RGB565 = 7 }
	public enum FilterMode { Point, Bilinear, Trilinear }
	public enum TextureWrapMode { Repeat, Clamp }

	public class AudioClip : Object
	{
		public float length { get; set; }
		public int samples { get; set; }
		public int channels { get; set; } = 1;
		public int frequency { get; set; } = 44100;
	}

	public class AssetBundle : Object
	{
		public Object mainAsset { get { return null; } }
		public Object Load(string name) { return Resources.Load(name); }
		public Object LoadAsset(string name) { return Resources.Load(name); }
		public void Unload(bool unloadAllLoadedObjects) { }
	}
}
