// Stand-in for Unity's rendering types (Camera, Renderer, Material, Shader, LineRenderer, TextMesh,
// RenderSettings ...): they keep the values the game sets; nothing is drawn.
// A camera keeps positions as they are (WorldToScreenPoint / ScreenToWorldPoint give the point back).
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Camera : Behaviour
	{
		/// <summary>The first enabled camera tagged "MainCamera" on an active live object.</summary>
		public static Camera main
		{
			get
			{
				foreach (Object o in FindObjectsOfType(typeof(Camera)))
					if (((Camera)o).enabled && ((Camera)o).CompareTag("MainCamera")) return (Camera)o;
				return null;
			}
		}

		public Vector3 WorldToScreenPoint(Vector3 position) { return position; }
		public Vector3 ScreenToWorldPoint(Vector3 position) { return position; }
		/// <summary>
		/// The ray starts at the screen x and y with the camera's z, and it always runs along the
		/// camera's forward; Unity casts the ray from the camera through that pixel.
		/// </summary>
		public Ray ScreenPointToRay(Vector3 position) { return new Ray(new Vector3(position.x, position.y, transform.position.z), transform.forward); }
	}

	public static class RenderSettings
	{
		public static Color fogColor { get; set; }

		// a new world starts from the defaults, as a new process would
		static RenderSettings() { Defaults(); World.ResetHooks += Defaults; }
		static void Defaults()
		{
			fogColor = Color.gray;
		}
	}

	public class Shader : Object
	{
		static readonly Dictionary<string, Shader> shaders = new Dictionary<string, Shader>();
		public static Shader Find(string name)
		{
			Shader s;
			// Any name gives a shader, cached on first use; Unity's Shader.Find returns null for a
			// name it doesn't know.
			if (!shaders.TryGetValue(name, out s)) shaders[name] = s = new Shader { name = name };
			return s;
		}
	}

	public class Material : Object
	{
		readonly Dictionary<string, object> properties = new Dictionary<string, object>();
		public Material(Shader shader) { this.shader = shader; name = shader == null ? "" : shader.name; }
		public Material() { }
		public Shader shader { get; set; }
		public Color color { get { return GetColor("_Color"); } set { SetColor("_Color", value); } }
		public void SetColor(string propertyName, Color c) { properties[propertyName] = c; }
		public Color GetColor(string propertyName) { object v; return properties.TryGetValue(propertyName, out v) ? (Color)v : Color.white; }
	}

	public class Renderer : Component
	{
		Material[] mats = new Material[0];
		public Material material
		{
			get
			{
				if (mats.Length == 0) mats = new Material[] { new Material() { name = name } };
				return mats[0];
			}
			set { mats = value == null ? new Material[0] : new Material[] { value }; }
		}
	}
	public class MeshRenderer : Renderer { }

	public class LineRenderer : Renderer
	{
		readonly List<Vector3> points = new List<Vector3>();
		public float startWidth { get; set; } = 1f;
		public float endWidth { get; set; } = 1f;
		public Color startColor { get; set; } = Color.white;
		public Color endColor { get; set; } = Color.white;
		public void SetWidth(float start, float end) { startWidth = start; endWidth = end; }
		public void SetColors(Color start, Color end) { startColor = start; endColor = end; }
		public void SetVertexCount(int count)
		{
			while (points.Count < count) points.Add(Vector3.zero);
			if (points.Count > count) points.RemoveRange(count, points.Count - count);
		}
		public void SetPosition(int index, Vector3 position) { points[index] = position; }
	}

	public class TextMesh : Component
	{
		public string text { get; set; } = "";
	}
}
