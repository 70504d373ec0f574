// Stand-in for Unity's player loop. FrameLoop is stand-in-only API: the Player and the tests step the world
// with RunFrame(deltaTime); Time is advanced by it, never read from the wall clock.
// World holds the live objects, invokes, coroutines and pending destroys.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public static class FrameLoop
	{
		/// <summary>Set by Application.Quit(); the host ends its loop.</summary>
		public static bool QuitRequested { get; internal set; }

		/// <summary>Runs one frame: a pending LoadLevel, pending Starts, FixedUpdate, Update, due invokes and
		/// coroutines, LateUpdate, then the frame's destroys.</summary>
		public static void RunFrame(float deltaTime)
		{
			if (World.pendingLevel != null) Application.DoLoadLevel();
			Time.Advance(deltaTime);
			World.inFrame = true;
			try
			{
				World.StartPending();
				// FixedUpdate runs exactly once per frame here, whatever deltaTime is; Unity runs
				// it on a fixed timestep, so zero or several times in one frame.
				World.ForEachRunning("FixedUpdate");
				World.ForEachRunning("Update");
				World.RunInvokes();
				World.RunCoroutines();
				World.ForEachRunning("LateUpdate");
				World.RunDestroys();
			}
			finally { World.inFrame = false; }
		}

		/// <summary>Destroys every object at once (DontDestroyOnLoad ones too), clears invokes and coroutines,
		/// Time back to 0, timeScale 1, loadedLevelName "", Quit flag cleared, PlayerPrefs reloaded.</summary>
		public static void Reset()
		{
			World.Reset();
			Time.ResetClock();
			Application.ResetState();
			QuitRequested = false;
			World.ResetHooks?.Invoke();
		}

		/// <summary>The live GameObjects, for the host (the Player prints them).</summary>
		public static IEnumerable<GameObject> LiveObjects() { return World.LiveObjects(); }
	}

	static class World
	{
		static readonly List<GameObject> objects = new List<GameObject>();
		static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
		static readonly List<Invocation> invokes = new List<Invocation>();
		static readonly List<Coroutine> coroutines = new List<Coroutine>();
		static readonly List<KeyValuePair<Object, float>> destroys = new List<KeyValuePair<Object, float>>();
		internal static string pendingLevel;
		internal static bool inFrame;
		internal static int templateDepth;
		internal static Action ResetHooks;   // other stand-in parts (PlayerPrefs, Input, Resources) reset themselves here
		internal static bool BuildingTemplate { get { return templateDepth > 0; } }

		class Invocation
		{
			public MonoBehaviour target;
			public string method;
			public float due;
			public float repeat;
		}

		internal static IEnumerable<GameObject> LiveObjects() { return objects.ToArray(); }

		internal static void Register(GameObject go)
		{
			if (go.live) return;
			go.live = true;
			objects.Add(go);
			foreach (Component c in go.components) RegisterComponent(c);
		}
		internal static void RegisterComponent(Component c)
		{
			if (c is MonoBehaviour) behaviours.Add((MonoBehaviour)c);
		}

		// the GameObject and all below it (pre-order)
		internal static List<GameObject> Tree(GameObject root)
		{
			List<GameObject> list = new List<GameObject>();
			AddTree(root, list, false);
			return list;
		}
		// the GameObject and those below it whose own active flags are all set
		static List<GameObject> ActiveTree(GameObject root)
		{
			List<GameObject> list = new List<GameObject>();
			AddTree(root, list, true);
			return list;
		}
		static void AddTree(GameObject go, List<GameObject> list, bool activeOnly)
		{
			list.Add(go);
			foreach (Transform c in go.transform.children)
				if (!activeOnly || c.gameObject.activeSelf) AddTree(c.gameObject, list, activeOnly);
		}

		// ---- callbacks ----
		internal static void Wake(MonoBehaviour mb)
		{
			if (mb.destroyed) return;
			if (!mb.awoken)
			{
				mb.awoken = true;
				Call(mb, "Awake");
			}
			if (mb.enabledField && !mb.destroyed && mb.gameObject.activeInHierarchy) Call(mb, "OnEnable");
		}
		internal static void WakeTree(GameObject root)
		{
			foreach (GameObject go in ActiveTree(root))
			{
				if (!go.live || go.destroyed || !go.activeInHierarchy) continue;
				foreach (Component c in go.components.ToArray())
					if (c is MonoBehaviour && go.activeInHierarchy) Wake((MonoBehaviour)c);
			}
		}
		internal static void SleepTree(GameObject root)
		{
			foreach (GameObject go in ActiveTree(root))
				foreach (Component c in go.components.ToArray())
				{
					MonoBehaviour mb = c as MonoBehaviour;
					if (mb == null || mb.destroyed) continue;
					StopCoroutines(mb, co => true);
					if (mb.awoken && mb.enabledField) Call(mb, "OnDisable");
				}
		}

		internal static void StartPending()
		{
			foreach (MonoBehaviour mb in behaviours.ToArray())
				if (!mb.started && mb.awoken && IsRunning(mb))
				{
					mb.started = true;
					Call(mb, "Start");
				}
		}
		static bool IsRunning(MonoBehaviour mb)
		{
			return !mb.destroyed && mb.enabledField && mb.gameObject.activeInHierarchy;
		}
		internal static void ForEachRunning(string method)
		{
			foreach (MonoBehaviour mb in behaviours.ToArray())
				if (mb.started && IsRunning(mb) && FindMethod(mb.GetType(), method, 0) != null) Call(mb, method);
		}
		internal static void SendToAll(string method, object arg)
		{
			foreach (MonoBehaviour mb in behaviours.ToArray())
				if (!mb.destroyed && mb.gameObject.activeInHierarchy) Invoke(mb, method, arg, false);
		}

		/// <summary>Calls a script callback with no argument; a coroutine it returns is started.</summary>
		internal static void Call(MonoBehaviour mb, string method)
		{
			MethodInfo m = FindMethod(mb.GetType(), method, 0);
			if (m == null) return;
			object result = Run(mb, m, new object[0]);
			// Any callback that returns an IEnumerator is started as a coroutine here; Unity
			// allows this for Start but not for Awake, Update or LateUpdate.
			if (result is IEnumerator && !mb.destroyed) StartCoroutine(mb, (IEnumerator)result);
		}

		/// <summary>Calls a method by name with an optional argument (SendMessage's rules); returns its result.</summary>
		internal static object Invoke(MonoBehaviour mb, string method, object arg, bool asCoroutine)
		{
			MethodInfo m = FindMethodFor(mb.GetType(), method, arg);
			if (m == null) return null;
			object[] args = m.GetParameters().Length == 0 ? new object[0] : new object[] { arg };
			object result = Run(mb, m, args);
			if (!asCoroutine && result is IEnumerator && !mb.destroyed) StartCoroutine(mb, (IEnumerator)result);
			return result;
		}

		/// <summary>SendMessage: every script on the GameObject with a method of that name receives it.</summary>
		internal static bool Send(GameObject go, string method, object arg)
		{
			bool received = false;
			foreach (Component c in go.components.ToArray())
			{
				MonoBehaviour mb = c as MonoBehaviour;
				if (mb == null || mb.destroyed) continue;
				if (FindMethodFor(mb.GetType(), method, arg) == null) continue;
				received = true;
				Invoke(mb, method, arg, false);
			}
			return received;
		}

		static object Run(MonoBehaviour mb, MethodInfo m, object[] args)
		{
			try { return m.Invoke(mb, args); }
			catch (TargetInvocationException e) { Debug.LogException(e.InnerException ?? e); }
			catch (Exception e) { Debug.LogException(e); }
			return null;
		}

		static readonly Dictionary<string, MethodInfo> methodCache = new Dictionary<string, MethodInfo>();
		const BindingFlags AnyInstance = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;

		static MethodInfo FindMethod(Type type, string name, int paramCount)
		{
			string key = type.AssemblyQualifiedName + ":" + name + ":" + paramCount;
			MethodInfo found;
			if (methodCache.TryGetValue(key, out found)) return found;
			for (Type t = type; t != null && found == null; t = t.BaseType)
				foreach (MethodInfo m in t.GetMethods(AnyInstance))
					if (m.Name == name && m.GetParameters().Length == paramCount && !m.IsGenericMethodDefinition) { found = m; break; }
			methodCache[key] = found;
			return found;
		}
		static MethodInfo FindMethodFor(Type type, string name, object arg)
		{
			MethodInfo zero = FindMethod(type, name, 0), one = FindMethod(type, name, 1);
			if (arg == null) return zero ?? one;
			if (one != null && one.GetParameters()[0].ParameterType.IsInstanceOfType(arg)) return one;
			return zero;
		}

		// ---- invokes ----
		internal static void AddInvoke(MonoBehaviour mb, string method, float time, float repeat)
		{
			invokes.Add(new Invocation { target = mb, method = method, due = Time.time + time, repeat = repeat });
		}
		internal static void CancelInvokes(MonoBehaviour mb, string method)
		{
			invokes.RemoveAll(i => i.target == (object)mb && (method == null || i.method == method));
		}
		internal static bool IsInvoking(MonoBehaviour mb, string method)
		{
			return invokes.Exists(i => i.target == (object)mb && (method == null || i.method == method));
		}
		internal static void RunInvokes()
		{
			foreach (Invocation inv in invokes.ToArray())
			{
				if (!invokes.Contains(inv)) continue;
				if (inv.target.destroyed) { invokes.Remove(inv); continue; }
				// a long frame catches up on the repeats it passed
				for (int n = 0; n < 10000 && inv.due <= Time.time && invokes.Contains(inv) && !inv.target.destroyed; n++)
				{
					if (inv.repeat <= 0f) invokes.Remove(inv);
					else inv.due += inv.repeat;
					Invoke(inv.target, inv.method, null, false);
				}
			}
		}

		// ---- coroutines ----
		internal static Coroutine StartCoroutine(MonoBehaviour mb, IEnumerator routine)
		{
			if (routine == null) return null;
			if (mb.gameObject.live && !mb.gameObject.activeInHierarchy)
			{
				Debug.LogError("Coroutine couldn't be started because the game object '" + mb.name + "' is inactive!");
				return null;
			}
			Coroutine co = new Coroutine { owner = mb };
			co.stack.Push(routine);
			coroutines.Add(co);
			Step(co);
			return co;
		}
		internal static void StopCoroutines(MonoBehaviour mb, Predicate<Coroutine> which)
		{
			foreach (Coroutine co in coroutines.ToArray())
				if (co.owner == (object)mb && which(co)) { co.done = true; coroutines.Remove(co); }
		}
		static void Step(Coroutine co)
		{
			while (!co.done)
			{
				IEnumerator top = co.stack.Peek();
				bool moved;
				try { moved = top.MoveNext(); }
				catch (Exception e) { Debug.LogException(e); moved = false; co.stack.Clear(); }
				if (co.done) return; // stopped from inside
				if (!moved)
				{
					if (co.stack.Count > 0) co.stack.Pop();
					if (co.stack.Count == 0) { co.done = true; coroutines.Remove(co); return; }
					continue;
				}
				object current = top.Current;
				if (current is IEnumerator) { co.stack.Push((IEnumerator)current); continue; }
				co.waitingFor = current;
				co.yieldedFrame = Time.frameCount;
				if (current is WaitForSeconds) co.waitUntil = Time.time + ((WaitForSeconds)current).seconds;
				return;
			}
		}
		static bool Ready(Coroutine co)
		{
			object w = co.waitingFor;
			if (w is Coroutine) return ((Coroutine)w).done;
			if (co.yieldedFrame >= Time.frameCount) return false;
			if (w is IPending) return ((IPending)w).IsDone;
			if (w is AsyncOperation) return ((AsyncOperation)w).isDone;
			if (w is WaitForSeconds) return Time.time >= co.waitUntil;
			return true;
		}
		internal static void RunCoroutines()
		{
			foreach (Coroutine co in coroutines.ToArray())
			{
				if (co.done) continue;
				if (co.owner.destroyed || !co.owner.gameObject.activeInHierarchy) { co.done = true; coroutines.Remove(co); continue; }
				if (Ready(co)) Step(co);
			}
		}

		// ---- destroy ----
		internal static void ScheduleDestroy(Object obj, float due)
		{
			destroys.Add(new KeyValuePair<Object, float>(obj, due));
		}
		internal static void RunDestroys()
		{
			for (int guard = 0; guard < 100; guard++)
			{
				List<Object> due = new List<Object>();
				foreach (KeyValuePair<Object, float> d in destroys.ToArray())
					if (d.Value <= Time.time) { due.Add(d.Key); destroys.Remove(d); }
				if (due.Count == 0) return;
				foreach (Object o in due) DestroyNow(o);
			}
		}
		internal static void DestroyNow(Object obj)
		{
			if (ReferenceEquals(obj, null) || obj.destroyed) return;
			GameObject go = obj as GameObject;
			if (go != null) { DestroyGameObject(go); return; }
			Component c = obj as Component;
			if (c == null) { obj.destroyed = true; return; }
			// Destroying a Transform destroys its whole GameObject here; Unity refuses it and logs
			// an error, leaving the object in place.
			if (c is Transform) { DestroyGameObject(c.gameObject); return; }
			MonoBehaviour mb = c as MonoBehaviour;
			if (mb != null) Retire(mb, c.gameObject.live && c.gameObject.activeInHierarchy);
			c.destroyed = true;
			c.gameObject.components.Remove(c);
		}
		static void Retire(MonoBehaviour mb, bool active)
		{
			StopCoroutines(mb, co => true);
			CancelInvokes(mb, null);
			if (active && mb.awoken && mb.enabledField) Call(mb, "OnDisable");
			if (mb.awoken) Call(mb, "OnDestroy");
			behaviours.Remove(mb);
			mb.destroyed = true;
		}
		static void DestroyGameObject(GameObject root)
		{
			if (root.destroyed) return;
			List<GameObject> tree = Tree(root);
			foreach (GameObject go in tree)
			{
				bool active = go.live && go.activeInHierarchy;
				foreach (Component c in go.components.ToArray())
					if (c is MonoBehaviour && !c.destroyed) Retire((MonoBehaviour)c, active);
			}
			if (root.transform.parent != null && !root.transform.parent.destroyed) root.transform.parent.children.Remove(root.transform);
			foreach (GameObject go in tree)
			{
				go.destroyed = true;
				foreach (Component c in go.components) c.destroyed = true;
				objects.Remove(go);
			}
		}

		// ---- level load / reset ----
		internal static void DestroySceneObjects()
		{
			foreach (GameObject go in objects.ToArray())
				if (!go.destroyed && go.transform.parent == null && !go.keepOnLoad) DestroyNow(go);
			destroys.RemoveAll(d => d.Key.destroyed);
		}
		internal static void Reset()
		{
			foreach (GameObject go in objects.ToArray())
				if (!go.destroyed && go.transform.parent == null) DestroyNow(go);
			objects.Clear();
			behaviours.Clear();
			invokes.Clear();
			coroutines.Clear();
			destroys.Clear();
			pendingLevel = null;
		}

		// ---- types by name (prefabs, AddComponent(string)) ----
		static readonly Dictionary<string, Type> typeCache = new Dictionary<string, Type>();
		internal static bool TypeNamed(Type t, string name) { return t.Name == name || t.FullName == name; }
		internal static Type FindType(string name)
		{
			Type found;
			if (typeCache.TryGetValue(name, out found)) return found;
			found = Search(name);
			if (found == null)
			{
				try { Assembly.Load("Game"); } catch (Exception) { }
				found = Search(name);
			}
			if (found != null) typeCache[name] = found;
			return found;
		}
		static Type Search(string name)
		{
			foreach (Assembly a in AppDomain.CurrentDomain.GetAssemblies())
			{
				Type[] types;
				try { types = a.GetTypes(); } catch (ReflectionTypeLoadException e) { types = e.Types; }
				foreach (Type t in types)
					if (t != null && TypeNamed(t, name) && typeof(Component).IsAssignableFrom(t)) return t;
			}
			return null;
		}
	}

	/// <summary>Something a coroutine can wait on (WWW).</summary>
	interface IPending { bool IsDone { get; } }
}
