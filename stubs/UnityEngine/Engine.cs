// Stand-in for the Unity engine: the host's frame loop, scenes, prefabs and messages (Engine), and Time.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		public const float StepSeconds = 0.02f;

		internal static readonly List<GameObject> all = new List<GameObject>();
		internal static readonly List<GameObject> prefabs = new List<GameObject>();
		internal static List<GameObject> created = new List<GameObject>();
		internal static int quiet, frame;
		internal static double time, realTime;
		internal static readonly List<Object> toDestroy = new List<Object>();
		internal static readonly List<Coroutine> routines = new List<Coroutine>();
		internal static readonly List<Invocation> invokes = new List<Invocation>();
		internal static readonly List<Collider> colliders = new List<Collider>();
		internal static readonly List<Camera> cameras = new List<Camera>();
		static List<MonoBehaviour> starts = new List<MonoBehaviour>();
		static readonly string[] loopNames = { "FixedUpdate", "Update", "LateUpdate", "OnGUI" };
		static readonly List<MonoBehaviour>[] loops = { new List<MonoBehaviour>(), new List<MonoBehaviour>(), new List<MonoBehaviour>(), new List<MonoBehaviour>() };
		static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
		static readonly List<KeyValuePair<string, AsyncOperation>> loads = new List<KeyValuePair<string, AsyncOperation>>();
		static readonly Dictionary<(Type, string, bool), MethodInfo> methods = new Dictionary<(Type, string, bool), MethodInfo>();
		static bool removed;

		public static string CurrentScene { get; private set; }

		public static List<GameObject> Objects { get { return all.FindAll(g => !g.destroyed); } }

		public static void RegisterScene(string name, Action build) { scenes[name] = build; }

		public static void LoadScene(string name)
		{
			// The old scene's roots are destroyed and the new scene is built within this call,
			// whereas Unity completes a LoadScene only in the next frame.
			if (!Known(name)) return;
			foreach (GameObject g in all.ToArray())
				if (!g.dying && g.transform.parentT == null && !g.keep && (g.hideFlags & HideFlags.DontSave) == 0) DestroyNow(g);
			CurrentScene = name;
			Build(scenes[name]);
		}

		internal static AsyncOperation LoadAsync(string name)
		{
			AsyncOperation op = new AsyncOperation();
			if (Known(name)) loads.Add(new KeyValuePair<string, AsyncOperation>(name, op));
			return op;
		}

		static bool Known(string name)
		{
			if (scenes.ContainsKey(name)) return true;
			Debug.LogError("Scene '" + name + "' couldn't be loaded because it has not been added to the build settings.");
			return false;
		}

		// Objects made inside (a scene builder, a copy) get no message until the outermost build ends; then each wakes in creation order.
		internal static void Build(Action build)
		{
			List<GameObject> outer = created;
			created = new List<GameObject>();
			quiet++;
			try { build(); }
			finally
			{
				quiet--;
				List<GameObject> made = created;
				created = outer;
				if (quiet > 0) outer.AddRange(made);
				else foreach (GameObject g in made) if (!g.destroyed) g.WakeSelf();
			}
		}

		public static GameObject MakePrefab(GameObject root)
		{
			Transform t = root.transform;
			if (t.parentT != null) t.parentT.children.Remove(t);
			t.parentT = null;
			foreach (GameObject g in Tree(root)) g.prefab = true;
			all.RemoveAll(g => g.prefab);
			prefabs.Add(root);
			return root;
		}

		static List<GameObject> Tree(GameObject root)
		{
			List<GameObject> list = new List<GameObject> { root };
			for (int i = 0; i < list.Count; i++)
				foreach (Transform c in list[i].transform.children) list.Add(c.gameObject);
			return list;
		}

		public static void SendToAll(string method, object arg = null)
		{
			foreach (GameObject g in all.ToArray()) g.Send(method, arg, arg != null);
		}

		public static void Step()
		{
			frame++;
			time += Time.deltaTime;
			realTime += StepSeconds;
			while (starts.Count > 0)
			{
				List<MonoBehaviour> batch = starts;
				starts = new List<MonoBehaviour>();
				foreach (MonoBehaviour b in batch)
					if (b.isOn && !b.started)
					{
						b.started = true;
						Call(b, "Start");
					}
			}
			if (Time.timeScale > 0)
			{
				// FixedUpdate and the physics step run exactly once per frame when timeScale is
				// above 0, whereas Unity may run them zero or several times in a frame.
				RunLoop(0);
				Physics.Step();
			}
			RunLoop(1);
			RunRoutines(false);
			foreach (Invocation v in invokes.ToArray())
			{
				if (v.dead || time + 1e-5 < v.due) continue;
				if (v.rate > 0) v.due += v.rate;
				else v.dead = true;
				if (v.target.destroyed) v.dead = true;
				else Call(v.target, v.method);
			}
			invokes.RemoveAll(v => v.dead);
			RunLoop(2);
			GUI.Begin();
			// OnGUI runs once a frame here, whereas Unity calls it for layout, for repaint and
			// again for each input event.
			RunLoop(3);
			GUI.End();
			RunRoutines(true);
			while (toDestroy.Count > 0)
			{
				Object[] list = toDestroy.ToArray();
				toDestroy.Clear();
				foreach (Object o in list) DestroyNow(o);
			}
			if (removed)
			{
				all.RemoveAll(g => g.destroyed);
				cameras.RemoveAll(c => c.destroyed);
			}
			removed = false;
			while (loads.Count > 0)
			{
				KeyValuePair<string, AsyncOperation> load = loads[0];
				loads.RemoveAt(0);
				LoadScene(load.Key);
				load.Value.isDone = true;
			}
		}

		// Counted in frames of StepSeconds, so it ends also while timeScale is 0.
		public static void Run(float seconds)
		{
			for (int n = (int)Math.Round(seconds / StepSeconds); n > 0; n--) Step();
		}

		public static void Reset()
		{
			toDestroy.Clear();
			loads.Clear();
			foreach (GameObject g in all.ToArray())
				if (g.transform.parentT == null) DestroyNow(g);
			foreach (GameObject g in prefabs) DestroyNow(g);
			foreach (GameObject g in all)
			{
				g.destroyed = true;
				foreach (Component c in g.components) c.destroyed = true;
			}
			all.Clear();
			prefabs.Clear();
			created.Clear();
			starts.Clear();
			foreach (List<MonoBehaviour> l in loops) l.Clear();
			routines.Clear();
			invokes.Clear();
			colliders.Clear();
			cameras.Clear();
			Physics.Reset();
			GUI.Reset();
			Random.Reseed();
			quiet = frame = 0;
			time = realTime = 0;
			Time.timeScale = 1;
			// After a reset the platform reads Android whatever machine the host runs on, whereas
			// Unity reports the platform actually running.
			Application.platform = RuntimePlatform.Android;
			CurrentScene = null;
		}

		internal static void Register(MonoBehaviour b)
		{
			if (b.loops == null)
			{
				b.loops = new Action[loopNames.Length];
				for (int k = 0; k < loopNames.Length; k++)
				{
					MethodInfo m = Find(b.GetType(), loopNames[k], false);
					if (m != null && m.ReturnType == typeof(void)) b.loops[k] = (Action)Delegate.CreateDelegate(typeof(Action), b, m);
				}
			}
			for (int k = 0; k < loopNames.Length; k++)
				if (b.loops[k] != null && (b.inLoops & 1 << k) == 0)
				{
					loops[k].Add(b);
					b.inLoops |= 1 << k;
				}
			if (!b.started) starts.Add(b);
		}

		static void RunLoop(int k)
		{
			List<MonoBehaviour> list = loops[k];
			int n = list.Count;
			bool stale = false;
			for (int i = 0; i < n; i++)
			{
				MonoBehaviour b = list[i];
				if (!b.isOn) stale = true;
				else if (b.started)
				{
					try { b.loops[k](); }
					catch (Exception e) { LogException(e); }
				}
			}
			if (stale)
				list.RemoveAll(b =>
				{
					if (b.isOn) return false;
					b.inLoops &= ~(1 << k);
					return true;
				});
		}

		static void RunRoutines(bool endOfFrame)
		{
			foreach (Coroutine c in routines.ToArray())
				if (c.Ready(endOfFrame)) c.Advance();
			routines.RemoveAll(c => c.done);
		}

		internal static void DestroyNow(Object o)
		{
			if (o.dying) return;
			GameObject go = o as GameObject;
			Component comp = o as Component;
			// Destroying a Transform is ignored here without a message, whereas Unity logs an
			// error.
			if (comp is Transform) return;
			if (go == null && comp == null)
			{
				o.dying = o.destroyed = true;
				return;
			}
			List<GameObject> tree = go != null ? Tree(go) : new List<GameObject>();
			List<Component> parts = new List<Component>();
			foreach (GameObject g in tree)
			{
				g.dying = true;
				parts.AddRange(g.components);
			}
			if (comp != null) parts.Add(comp);
			foreach (Component c in parts) c.dying = true;
			foreach (Component c in parts)
			{
				MonoBehaviour b = c as MonoBehaviour;
				if (b != null && b.isOn)
				{
					b.isOn = false;
					Call(b, "OnDisable");
				}
			}
			foreach (Component c in parts)
				if (c is MonoBehaviour && ((MonoBehaviour)c).awake) Call(c, "OnDestroy");
			foreach (Component c in parts)
			{
				c.destroyed = true;
				if (c is MonoBehaviour) ((MonoBehaviour)c).StopAllCoroutines();
			}
			if (comp != null) comp.gameObject.components.Remove(comp);
			if (go == null) return;
			foreach (GameObject g in tree) g.destroyed = true;
			Transform t = go.transform;
			if (t.parentT != null) t.parentT.children.Remove(t);
			removed = true;
		}

		// Messages are found by name on the runtime type or its bases, any access level.
		internal static MethodInfo Find(Type type, string name, bool withArg)
		{
			(Type, string, bool) key = (type, name, withArg);
			MethodInfo m;
			if (methods.TryGetValue(key, out m)) return m;
			for (Type t = type; t != null && m == null; t = t.BaseType)
				foreach (MethodInfo c in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					int n = c.GetParameters().Length;
					if (c.Name == name && !c.IsAbstract && !c.IsGenericMethodDefinition && (n == 0 || withArg && n == 1) && (m == null || n == 1)) m = c;
				}
			return methods[key] = m;
		}

		internal static void Call(Component c, string name, object arg = null, bool withArg = false)
		{
			MethodInfo m = Find(c.GetType(), name, withArg);
			if (m == null) return;
			try
			{
				object r = m.Invoke(c, m.GetParameters().Length == 0 ? null : new[] { arg });
				// Any message that returns an IEnumerator is run as a coroutine here, Awake
				// included, whereas Unity refuses Awake as a coroutine.
				if (r is IEnumerator && c is MonoBehaviour) ((MonoBehaviour)c).StartCoroutine((IEnumerator)r);
			}
			catch (TargetInvocationException e) { LogException(e.InnerException); }
			catch (ArgumentException e) { LogException(e); }
		}

		// As Unity, an exception in a script is logged and the frame goes on.
		internal static void LogException(Exception e) { Debug.LogError(e.ToString()); }
	}

	public static class Time
	{
		public static float timeScale { get; set; } = 1f;
		/// <summary>
		/// Each frame lasts a fixed StepSeconds times timeScale, whereas in Unity deltaTime follows
		/// the real frame length.
		/// </summary>
		public static float deltaTime { get { return Engine.StepSeconds * timeScale; } }
		public static float time { get { return (float)Engine.time; } }
		public static float unscaledDeltaTime { get { return Engine.StepSeconds; } }
		/// <summary>
		/// This adds StepSeconds each frame and does not follow the wall clock as it does in Unity.
		/// </summary>
		public static float realtimeSinceStartup { get { return (float)Engine.realTime; } }
	}
}
