// Stand-in for Unity's Resources: loads from the folder Resources/ beside the running program
// (src/Assets/Resources in the source). `<path>.prefab` (text format of DESIGN.md) gives a GameObject template,
// `<path>.txt` (or another text extension) a TextAsset; any other asset with no file is a blank placeholder
// named after the path. Templates stay out of the live world: only their Instantiate clones wake and run.
// A value the inspector wired to an object is written as the object's path from the root (`target=BasePanel/Btn`,
// the root by its name; `null` where the inspector left it empty); a callback in a list such as a tween's
// onFinished as `onFinished=path:Method`.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Reflection;

namespace UnityEngine
{
	public static class Resources
	{
		static readonly Dictionary<string, Object> cache = new Dictionary<string, Object>();
		static readonly Dictionary<string, GameObject> templates = new Dictionary<string, GameObject>();
		static readonly string[] textExtensions = { ".txt", ".bytes", ".json", ".xml", ".csv", ".html", ".htm", ".yaml", ".fnt" };

		static Resources() { World.ResetHooks += () => { cache.Clear(); templates.Clear(); }; }

		public static string Folder { get { return Path.Combine(AppContext.BaseDirectory, "Resources"); } }

		public static Object Load(string path) { return Load(path, typeof(Object)); }
		public static Object Load(string path, Type systemTypeInstance)
		{
			Type type = systemTypeInstance ?? typeof(Object);
			string key = path + "|" + type.FullName;
			Object found;
			if (cache.TryGetValue(key, out found) && found) return found;
			found = LoadUncached(path.Replace('\\', '/').Trim('/'), type);
			cache[key] = found;
			return found;
		}
		/// <summary>
		/// This returns an operation that is already done and unloads nothing; Unity frees assets
		/// that nothing references any more, asynchronously.
		/// </summary>
		public static AsyncOperation UnloadUnusedAssets() { return new Unload(); }
		/// <summary>
		/// The body is empty, so nothing is freed, unlike Unity, which unloads the asset from
		/// memory.
		/// </summary>
		public static void UnloadAsset(Object assetToUnload) { }
		class Unload : AsyncOperation { public Unload() { isDone = true; } }

		static Object LoadUncached(string path, Type type)
		{
			string name = path.Substring(path.LastIndexOf('/') + 1);
			bool wantsGameObject = type == typeof(Object) || type == typeof(GameObject) || typeof(Component).IsAssignableFrom(type);
			if (wantsGameObject)
			{
				string prefab = FindFile(path, ".prefab");
				if (prefab != null)
				{
					GameObject template;
					if (!templates.TryGetValue(prefab, out template) || !template)
						templates[prefab] = template = PrefabReader.Build(name, File.ReadAllLines(prefab));
					return typeof(Component).IsAssignableFrom(type) ? template.GetComponent(type) : template;
				}
			}
			if (type == typeof(Object) || type == typeof(TextAsset))
				foreach (string ext in textExtensions)
				{
					string file = FindFile(path, ext);
					if (file != null) return new TextAsset(File.ReadAllBytes(file)) { name = name };
				}
			// no file: a blank placeholder named after the path
			if (wantsGameObject)
			{
				World.templateDepth++;
				try
				{
					// Unity's Resources.Load returns null when no asset is at the path; this stub
					// instead returns a blank GameObject or, for a non-abstract component type,
					// that component on it.
					GameObject go = new GameObject(name);
					if (typeof(Component).IsAssignableFrom(type) && !type.IsAbstract) return go.GetComponent(type) ?? go.AddComponent(type);
					return typeof(Component).IsAssignableFrom(type) ? null : go;
				}
				finally { World.templateDepth--; }
			}
			if (type.IsAbstract || type.GetConstructor(Type.EmptyTypes) == null) return null;
			// Any other asset type with a parameterless constructor likewise comes back as a new
			// blank instance named after the path, where Unity would give null.
			Object asset = (Object)Activator.CreateInstance(type);
			asset.name = name;
			return asset;
		}

		// exact path first, then the same path in any letter case (Unity's Resources are not case sensitive)
		static string FindFile(string path, string ext)
		{
			string full = Path.Combine(Folder, path + ext);
			if (File.Exists(full)) return full;
			string dir = Folder;
			string[] parts = (path + ext).Split('/');
			for (int i = 0; i < parts.Length; i++)
			{
				if (!Directory.Exists(dir)) return null;
				string next = null;
				IEnumerable<string> entries = i == parts.Length - 1 ? Directory.GetFiles(dir) : Directory.GetDirectories(dir);
				foreach (string e in entries)
					if (string.Equals(Path.GetFileName(e), parts[i], StringComparison.OrdinalIgnoreCase)) { next = e; break; }
				if (next == null) return null;
				dir = next;
			}
			return dir;
		}
	}

	// Builds a prefab template from its text lines (DESIGN.md, "Prefab format").
	static class PrefabReader
	{
		internal static GameObject Build(string rootName, string[] lines)
		{
			World.templateDepth++;
			try
			{
				GameObject root = null;
				List<Component> listed = new List<Component>();
				List<object[]> refs = new List<object[]>();
				foreach (string raw in lines)
				{
					string line = raw.Trim();
					if (line.Length == 0 || line.StartsWith("#") || line.StartsWith("//")) continue;
					int colon = line.IndexOf(':');
					string path = (colon < 0 ? line : line.Substring(0, colon)).Trim();
					string rest = colon < 0 ? "" : line.Substring(colon + 1);
					GameObject go;
					if (root == null) go = root = new GameObject(path);
					else go = Child(root, path);
					foreach (string entry in SplitTop(rest, ','))
						AddEntry(go, entry.Trim(), listed, refs);
				}
				if (root == null) root = new GameObject(rootName);
				// a reference the inspector set (`field=path`): the object at that path from the root (the root by its name)
				// or a callback (`list=path:Method`): an entry made of the component at that path that has the method
				foreach (object[] r in refs)
				{
					string text = (string)r[2];
					int at = text.LastIndexOf(':');
					Type mt = Members.TypeOf(r[0], (string)r[1]);
					if (!typeof(Object).IsAssignableFrom(mt))
					{
						Transform ct = text.Substring(0, at) == root.name ? root.transform : root.transform.Find(text.Substring(0, at));
						string method = text.Substring(at + 1);
						MonoBehaviour owner = null;
						if (ct != null)
							foreach (Component c in ct.gameObject.components)
								if (c is MonoBehaviour && c.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic) != null) { owner = (MonoBehaviour)c; break; }
						if (owner == null) { Debug.LogError("Prefab: no " + method + " at " + text); continue; }
						((IList)Members.Get(r[0], (string)r[1])).Add(Activator.CreateInstance(mt.GetGenericArguments()[0], owner, method));
						continue;
					}
					if (text == "null") continue; // the inspector left it empty: no binding below
					Transform t = text == root.name ? root.transform : root.transform.Find(text);
					Object value = t == null ? null : mt.IsAssignableFrom(typeof(GameObject)) ? (Object)t.gameObject : t.GetComponent(mt);
					if (value == null) Debug.LogError("Prefab: no " + mt.Name + " at " + r[2]);
					else Members.Assign(r[0], (string)r[1], value);
				}
				foreach (Component c in listed) BindFields(c, root, refs);
				return root;
			}
			finally { World.templateDepth--; }
		}

		static GameObject Child(GameObject root, string path)
		{
			string[] parts = path.Split('/');
			int start = parts.Length > 1 && parts[0] == root.name && root.transform.Find(parts[0]) == null ? 1 : 0;
			Transform t = root.transform;
			for (int i = start; i < parts.Length; i++)
			{
				Transform next = t.Find(parts[i]);
				if (next == null)
				{
					next = new GameObject(parts[i]).transform;
					next.SetParent(t, false);
				}
				t = next;
			}
			return t.gameObject;
		}

		static IEnumerable<string> SplitTop(string s, char sep)
		{
			int depth = 0, start = 0;
			for (int i = 0; i < s.Length; i++)
			{
				if (s[i] == '(') depth++;
				else if (s[i] == ')') depth--;
				else if (s[i] == sep && depth == 0)
				{
					if (s.Substring(start, i - start).Trim().Length > 0) yield return s.Substring(start, i - start);
					start = i + 1;
				}
			}
			if (s.Substring(start).Trim().Length > 0) yield return s.Substring(start);
		}

		static void AddEntry(GameObject go, string entry, List<Component> listed, List<object[]> refs)
		{
			string typeName = entry, values = null;
			int open = entry.IndexOf('(');
			if (open >= 0)
			{
				typeName = entry.Substring(0, open).Trim();
				int close = entry.LastIndexOf(')');
				values = entry.Substring(open + 1, (close > open ? close : entry.Length) - open - 1);
			}
			object target;
			if (typeName == "GameObject") target = go;
			else if (typeName == "Transform") target = go.transform;
			else
			{
				Type type = World.FindType(typeName);
				if (type == null) { Debug.LogError("Prefab: no component class " + typeName + " (on " + go.name + ")"); return; }
				Component c = go.GetComponent(type);
				if (c == null || c.GetType() != type) c = go.AddComponent(type);
				if (!listed.Contains(c)) listed.Add(c);
				target = c;
			}
			if (values == null) return;
			foreach (string pair in SplitTop(values, ';'))
			{
				int eq = pair.IndexOf('=');
				if (eq < 0) continue;
				string field = pair.Substring(0, eq).Trim(), value = pair.Substring(eq + 1).Trim();
				if (value.Length >= 2 && value[0] == '"' && value[value.Length - 1] == '"') value = value.Substring(1, value.Length - 2);
				if (ReferenceEquals(target, go) && field == "active") go.activeSelfField = bool.Parse(value);
				else if (typeof(Object).IsAssignableFrom(Members.TypeOf(target, field) ?? typeof(string))
					|| (typeof(IList).IsAssignableFrom(Members.TypeOf(target, field) ?? typeof(string)) && value.Contains(":"))) refs.Add(new object[] { target, field, value });
				else if (!Members.Set(target, field, value)) Debug.LogError("Prefab: " + target.GetType().Name + " has no field " + field);
			}
		}

		// the inspector's wiring: public fields of a UnityEngine.Object type still null are bound
		// to the descendant named like the field (created blank where absent); arrays and lists to "name (0)", "name (1)" ...
		static void BindFields(Component c, GameObject root, List<object[]> refs)
		{
			for (Type t = c.GetType(); t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component); t = t.BaseType)
			{
				// a stand-in's own field is bound only to a descendant the prefab lists (none made blank: a null
				// there keeps the stand-in's meaning, as UIButtonMessage.target = its own GameObject)
				bool create = t.Assembly != typeof(Object).Assembly;
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					if (!Members.Serialized(f) || refs.Exists(r => ReferenceEquals(r[0], c) && (string)r[1] == f.Name && (string)r[2] == "null")) continue;
					Type ft = f.FieldType;
					if (typeof(Object).IsAssignableFrom(ft))
					{
						if (f.GetValue(c) as Object != null) continue;
						Object bound = Bind(c.gameObject, root, f.Name, ft, create);
						if (bound != null) f.SetValue(c, bound);
						continue;
					}
					Type element = ft.IsArray ? ft.GetElementType()
						: ft.IsGenericType && ft.GetGenericTypeDefinition() == typeof(List<>) ? ft.GetGenericArguments()[0] : null;
					if (element == null || !typeof(Object).IsAssignableFrom(element)) continue;
					ICollection current = f.GetValue(c) as ICollection;
					if (current != null && current.Count > 0) continue;
					List<Object> items = new List<Object>();
					for (int i = 0; ; i++)
					{
						GameObject found = Descendant(c.gameObject, root, f.Name + " (" + i + ")");
						if (found == null) break;
						items.Add(Bind(c.gameObject, root, found.name, element, false));
					}
					if (ft.IsArray)
					{
						Array a = Array.CreateInstance(element, items.Count);
						for (int i = 0; i < items.Count; i++) a.SetValue(items[i], i);
						f.SetValue(c, a);
					}
					else
					{
						IList list = (IList)Activator.CreateInstance(ft);
						foreach (Object o in items) list.Add(o);
						f.SetValue(c, list);
					}
				}
			}
		}

		static Object Bind(GameObject owner, GameObject root, string name, Type type, bool create)
		{
			if (type != typeof(GameObject) && !typeof(Component).IsAssignableFrom(type))
			{
				if (!create) return null;
				// an asset (Texture, AudioClip, Material ...): a blank placeholder named like the field
				if (type.IsAbstract || type.GetConstructor(Type.EmptyTypes) == null) return null;
				Object asset = (Object)Activator.CreateInstance(type);
				asset.name = name;
				return asset;
			}
			GameObject go = Descendant(owner, root, name);
			if (go == null)
			{
				if (!create) return null;
				go = new GameObject(name);
				go.transform.SetParent(owner.transform, false);
			}
			if (type == typeof(GameObject) || type == typeof(Object)) return go;
			Component comp = go.GetComponent(type);
			if (comp == null && !type.IsAbstract) comp = go.AddComponent(type);
			return comp;
		}

		static GameObject Descendant(GameObject owner, GameObject root, string name)
		{
			GameObject found = Search(owner.transform, name, StringComparison.Ordinal);
			if (found == null && owner != root) found = Search(root.transform, name, StringComparison.Ordinal);
			if (found == null) found = Search(root.transform, name, StringComparison.OrdinalIgnoreCase);
			return found;
		}
		static GameObject Search(Transform t, string name, StringComparison cmp)
		{
			// breadth first: the nearest one named so
			Queue<Transform> queue = new Queue<Transform>(t.children);
			while (queue.Count > 0)
			{
				Transform c = queue.Dequeue();
				if (string.Equals(c.gameObject.name, name, cmp)) return c.gameObject;
				foreach (Transform cc in c.children) queue.Enqueue(cc);
			}
			return null;
		}
	}

	// Setting fields and properties from text (prefab values).
	static class Members
	{
		const BindingFlags Any = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;

		internal static bool Serialized(FieldInfo f)
		{
			if (f.IsStatic || f.IsInitOnly || f.IsDefined(typeof(NonSerializedAttribute), false)) return false;
			if (f.IsDefined(typeof(HideInInspector), true)) return false;
			return f.IsPublic;
		}

		internal static bool Set(object target, string member, string text)
		{
			for (Type t = target.GetType(); t != null; t = t.BaseType)
			{
				FieldInfo f = t.GetField(member, Any | BindingFlags.DeclaredOnly);
				if (f != null) { f.SetValue(target, Parse(text, f.FieldType)); return true; }
				PropertyInfo p = t.GetProperty(member, Any | BindingFlags.DeclaredOnly);
				if (p != null && p.CanWrite) { p.SetValue(target, Parse(text, p.PropertyType)); return true; }
			}
			return false;
		}

		internal static Type TypeOf(object target, string member)
		{
			for (Type t = target.GetType(); t != null; t = t.BaseType)
			{
				FieldInfo f = t.GetField(member, Any | BindingFlags.DeclaredOnly);
				if (f != null) return f.FieldType;
				PropertyInfo p = t.GetProperty(member, Any | BindingFlags.DeclaredOnly);
				if (p != null && p.CanWrite) return p.PropertyType;
			}
			return null;
		}

		internal static object Get(object target, string member)
		{
			for (Type t = target.GetType(); t != null; t = t.BaseType)
			{
				FieldInfo f = t.GetField(member, Any | BindingFlags.DeclaredOnly);
				if (f != null) return f.GetValue(target);
			}
			return null;
		}

		internal static void Assign(object target, string member, object value)
		{
			for (Type t = target.GetType(); t != null; t = t.BaseType)
			{
				FieldInfo f = t.GetField(member, Any | BindingFlags.DeclaredOnly);
				if (f != null) { f.SetValue(target, value); return; }
				PropertyInfo p = t.GetProperty(member, Any | BindingFlags.DeclaredOnly);
				if (p != null && p.CanWrite) { p.SetValue(target, value); return; }
			}
		}

		internal static object Parse(string text, Type type)
		{
			CultureInfo inv = CultureInfo.InvariantCulture;
			if (type == typeof(string)) return text;
			if (type.IsEnum) return Enum.Parse(type, text, true);
			if (type == typeof(bool)) return bool.Parse(text);
			if (type == typeof(Vector3) || type == typeof(Vector2) || type == typeof(Color))
			{
				string[] p = text.Split(new[] { ' ', '|' }, StringSplitOptions.RemoveEmptyEntries);
				float[] v = new float[4];
				v[3] = 1f;
				for (int i = 0; i < p.Length && i < 4; i++) v[i] = float.Parse(p[i], inv);
				if (type == typeof(Vector3)) return new Vector3(v[0], v[1], v[2]);
				if (type == typeof(Vector2)) return new Vector2(v[0], v[1]);
				return new Color(v[0], v[1], v[2], v[3]);
			}
			return Convert.ChangeType(text, type, inv);
		}
	}

	// Stand-in for Unity's TextAsset: a text resource.
	public class TextAsset : Object
	{
		readonly byte[] data;
		internal TextAsset(byte[] data) { this.data = data; }
		public string text { get { return WWW.Decode(data); } }
		public override string ToString() { return text; }
	}
}
