// Stand-in for Unity's player loop (Unity is not here): the host drives frames with Step/Run;
// Awake/OnEnable/Start, FixedUpdate + physics, Update, coroutines, invokes, LateUpdate, frame end.
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
	/// <summary>
	/// Life-cycle messages are found by reflection once per type and cached. While suspend is above
	/// zero, objects go live without Awake or OnEnable, and WakeAll or Cloner wakes them
	/// afterwards. Unlike Unity, no clock sets a frame's length, and nothing is rendered between
	/// LateUpdate and the end-of-frame step.
	/// </summary>
	public static class Engine
	{
		public static float frameDeltaTime = 1f / 30f;
		public static int frameCount { get; private set; }

		static string resourcesPath;

		// Folder of the files Resources.Load reads: the first "Resources" folder found walking up
		// from the program's folder, then from the current one.
		public static string ResourcesPath
		{
			get { return resourcesPath ??= FindResources(); }
			set { resourcesPath = value; }
		}

		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
		internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
		internal static readonly List<Object> pendingDestroy = new List<Object>();
		internal static readonly Dictionary<string, GameObject> prefabs = new Dictionary<string, GameObject>();
		static readonly List<MonoBehaviour> toStart = new List<MonoBehaviour>();
		static readonly List<InvokeCall> invokes = new List<InvokeCall>();
		static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
		internal static string pendingScene;
		// While > 0 (a scene being built, a copy being made) objects come alive without messages; they wake after.
		internal static int suspend;

		internal static double time, realtime, fixedAccumulator;
		internal static float deltaTime = 1f / 30f, unscaledDeltaTime = 1f / 30f, fixedDeltaTime = 0.02f, timeScale = 1f;
		const double maximumDeltaTime = 1.0 / 3.0;

		public static void RegisterScene(string name, Action build) { scenes[name] = build; }

		public static void RegisterPrefab(string path, GameObject prefab)
		{
			if (!prefab.isAsset && ReferenceEquals(prefab.transform.m_Parent, null))
			{
				prefab.isAsset = true;
				Relive(prefab);
			}
			prefabs[path] = prefab;
		}

		// An object outside every scene: never updated nor found; Instantiate makes live copies of it.
		public static GameObject NewPrefab(string name) { return new GameObject(name, typeof(Transform), true); }

		public static void Run(float seconds)
		{
			int frames = (int)Math.Ceiling(seconds / frameDeltaTime - 1e-4);
			for (int i = 0; i < frames; i++) Step();
		}

		public static void Step()
		{
			frameCount++;
			unscaledDeltaTime = frameDeltaTime;
			realtime += frameDeltaTime;
			deltaTime = frameDeltaTime * timeScale;
			time += deltaTime;
			RunStarts();
			fixedAccumulator = Math.Min(fixedAccumulator + deltaTime, Math.Max(maximumDeltaTime, fixedDeltaTime));
			while (fixedDeltaTime > 0 && fixedAccumulator >= fixedDeltaTime - 1e-6)
			{
				fixedAccumulator -= fixedDeltaTime;
				float frameDelta = deltaTime;
				deltaTime = fixedDeltaTime;
				Broadcast(m => m.FixedUpdate);
				Physics.Simulate(fixedDeltaTime);
				deltaTime = frameDelta;
			}
			RunStarts();
			Broadcast(m => m.Update);
			ResumeCoroutines(false);
			RunInvokes();
			Broadcast(m => m.LateUpdate);
			ResumeCoroutines(true);
			while (pendingDestroy.Count > 0)
			{
				Object[] batch = pendingDestroy.ToArray();
				pendingDestroy.Clear();
				foreach (Object o in batch) DestroyNow(o);
			}
			if (pendingScene != null)
			{
				string scene = pendingScene;
				pendingScene = null;
				LoadScene(scene);
			}
			Input.EndFrame();
			objects.RemoveAll(o => o.destroyed);
			behaviours.RemoveAll(b => b.destroyed);
		}

		// Destroys every object (scene, kept and prefabs), forgets registrations, time and pending work.
		public static void Reset()
		{
			suspend = 0;
			foreach (GameObject go in objects.ToArray())
				if (ReferenceEquals(go.m_Transform.m_Parent, null)) DestroyNow(go);
			foreach (GameObject go in objects) go.destroyed = true;
			objects.Clear();
			behaviours.Clear();
			toStart.Clear();
			coroutines.Clear();
			invokes.Clear();
			pendingDestroy.Clear();
			pendingScene = null;
			scenes.Clear();
			prefabs.Clear();
			SceneManager.Clear();
			frameCount = 0;
			time = realtime = fixedAccumulator = 0;
			deltaTime = unscaledDeltaTime = frameDeltaTime;
			fixedDeltaTime = 0.02f;
			timeScale = 1f;
			Resources.Clear();
			PlayerPrefs.Forget();
			Physics.Reset();
			Input.Reset();
		}

		// Every component of type T on objects alive in the scene.
		internal static IEnumerable<T> Live<T>() where T : Component
		{
			List<T> found = new List<T>();
			foreach (GameObject go in objects)
				if (go.live)
					foreach (Component c in go.components)
						if (c is T t) found.Add(t);
			return found;
		}

		// Calls method (no parameter, or one that takes arg) on every enabled MonoBehaviour of a live object.
		internal static void SendMessageTo(GameObject go, string method, object arg)
		{
			if (Object.Dead(go) || !go.live) return;
			foreach (Component c in go.components.ToArray())
			{
				if (!(c is MonoBehaviour b) || b.destroyed || !b.enabled || !go.live) continue;
				MethodInfo m = arg == null ? null : FindMethod(b.GetType(), method, arg.GetType());
				if (m != null) Call(b, m, arg);
				else if ((m = FindMethod(b.GetType(), method, null)) != null) Call(b, m);
			}
		}

		// ---- messages ----

		internal sealed class Messages
		{
			internal MethodInfo Awake, OnEnable, Start, Update, FixedUpdate, LateUpdate, OnDisable, OnDestroy;
		}

		static readonly Dictionary<Type, Messages> tables = new Dictionary<Type, Messages>();
		static readonly Dictionary<(Type, string, Type), MethodInfo> methods = new Dictionary<(Type, string, Type), MethodInfo>();

		static Messages MessagesOf(MonoBehaviour b)
		{
			if (b.messages != null) return b.messages;
			Type t = b.GetType();
			if (!tables.TryGetValue(t, out Messages m))
				tables[t] = m = new Messages
				{
					Awake = FindMethod(t, "Awake", null), OnEnable = FindMethod(t, "OnEnable", null),
					Start = FindMethod(t, "Start", null), Update = FindMethod(t, "Update", null),
					FixedUpdate = FindMethod(t, "FixedUpdate", null), LateUpdate = FindMethod(t, "LateUpdate", null),
					OnDisable = FindMethod(t, "OnDisable", null), OnDestroy = FindMethod(t, "OnDestroy", null),
				};
			return b.messages = m;
		}

		// The most derived method of that name, whatever its access, taking nothing (arg null) or an arg.
		internal static MethodInfo FindMethod(Type type, string name, Type arg)
		{
			if (methods.TryGetValue((type, name, arg), out MethodInfo found)) return found;
			const BindingFlags all = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
			for (Type t = type; found == null && t != null && t != typeof(MonoBehaviour); t = t.BaseType)
				foreach (MethodInfo m in t.GetMethods(all))
				{
					if (m.Name != name || m.IsGenericMethodDefinition) continue;
					ParameterInfo[] ps = m.GetParameters();
					if (arg == null ? ps.Length == 0 : ps.Length == 1 && ps[0].ParameterType.IsAssignableFrom(arg))
					{
						found = m;
						break;
					}
				}
			return methods[(type, name, arg)] = found;
		}

		// As in Unity, an exception in a script is logged and the frame goes on.
		internal static object Call(object target, MethodInfo m, params object[] args)
		{
			try { return m.Invoke(target, args); }
			catch (TargetInvocationException e) { Report(e.InnerException ?? e); return null; }
		}

		internal static void Report(Exception e) { Debug.LogError(e.GetType().Name + ": " + e.Message + "\n" + e.StackTrace); }

		static void Broadcast(Func<Messages, MethodInfo> pick)
		{
			foreach (MonoBehaviour b in behaviours.ToArray())
				if (b.started && !b.destroyed && b.enabled && b.m_GameObject.live)
				{
					MethodInfo m = pick(MessagesOf(b));
					if (m != null) Call(b, m);
				}
		}

		static void RunStarts()
		{
			while (toStart.Count > 0)
			{
				MonoBehaviour[] batch = toStart.ToArray();
				toStart.Clear();
				foreach (MonoBehaviour b in batch)
				{
					if (b.started || b.destroyed || !b.enabled || !b.m_GameObject.live) continue;
					b.started = true;
					MethodInfo m = MessagesOf(b).Start;
					if (m != null && Call(b, m) is System.Collections.IEnumerator routine) b.StartCoroutine(routine);
				}
			}
		}

		// ---- life cycle ----

		// Awake once the object is live, OnEnable when also enabled, then Start is due.
		internal static void Wake(Component c)
		{
			if (suspend > 0 || !(c is MonoBehaviour b) || b.destroyed || !b.m_GameObject.live) return;
			Messages m = MessagesOf(b);
			if (!b.awoken)
			{
				b.awoken = true;
				if (m.Awake != null) Call(b, m.Awake);
			}
			if (b.enabled && !b.onEnabled && !b.destroyed && b.m_GameObject.live)
			{
				b.onEnabled = true;
				if (m.OnEnable != null) Call(b, m.OnEnable);
				if (!b.started) toStart.Add(b);
			}
		}

		internal static void Sleep(MonoBehaviour b)
		{
			if (!b.onEnabled) return;
			b.onEnabled = false;
			Messages m = MessagesOf(b);
			if (m.OnDisable != null) Call(b, m.OnDisable);
		}

		static void WakeAll(IEnumerable<GameObject> gos)
		{
			if (suspend > 0) return;
			foreach (GameObject go in gos)
				if (go.live)
					foreach (Component c in go.components.ToArray()) Wake(c);
		}

		// Brings go and its children to their live state (active, in a scene, not dying).
		internal static void Relive(GameObject go)
		{
			Transform p = go.m_Transform.m_Parent;
			SetLive(go, ReferenceEquals(p, null) ? !go.isAsset : p.m_GameObject.live);
		}

		static void SetLive(GameObject go, bool parentLive)
		{
			bool now = parentLive && go.activeSelf && !go.dying && !go.destroyed;
			if (now != go.live)
			{
				go.live = now;
				if (!now) StopCoroutines(go);
				foreach (Component c in go.components.ToArray())
				{
					if (now && go.live) Wake(c);
					else if (!now && c is MonoBehaviour b) Sleep(b);
				}
			}
			foreach (Transform child in go.m_Transform.children.ToArray()) SetLive(child.m_GameObject, go.live);
		}

		internal static void DestroyNow(Object o)
		{
			if (Object.Dead(o)) return;
			if (o is GameObject go)
			{
				if (go.dying) return;
				go.dying = true;
				Relive(go);
				List<GameObject> tree = new List<GameObject>();
				Gather(go, tree);
				foreach (GameObject g in tree)
					foreach (Component c in g.components.ToArray())
						if (c is MonoBehaviour b) Destroyed(b);
				foreach (GameObject g in tree)
				{
					foreach (Component c in g.components) c.destroyed = true;
					g.destroyed = true;
				}
				Transform p = go.m_Transform.m_Parent;
				p?.children.Remove(go.m_Transform);
				go.m_Transform.m_Parent = null;
			}
			else if (o is Transform)
				Debug.LogError("Can't destroy Transform component of '" + o.name + "'. Destroy the GameObject instead.");
			else if (o is Component c)
			{
				if (c is MonoBehaviour b)
				{
					Sleep(b);
					Destroyed(b);
				}
				c.destroyed = true;
				c.m_GameObject.components.Remove(c);
			}
			else o.destroyed = true;
		}

		static void Gather(GameObject go, List<GameObject> into)
		{
			into.Add(go);
			foreach (Transform child in go.m_Transform.children) Gather(child.m_GameObject, into);
		}

		// OnDestroy only for what was once awake, as in Unity.
		static void Destroyed(MonoBehaviour b)
		{
			StopCoroutines(b);
			if (!b.awoken || b.destroyed) return;
			b.awoken = false;
			Messages m = MessagesOf(b);
			if (m.OnDestroy != null) Call(b, m.OnDestroy);
		}

		static void LoadScene(string name)
		{
			if (!scenes.TryGetValue(name, out Action build))
			{
				Debug.LogError("Scene '" + name + "' couldn't be loaded because it has not been added to the build settings.");
				return;
			}
			foreach (GameObject go in objects.ToArray())
				if (!go.destroyed && ReferenceEquals(go.m_Transform.m_Parent, null) && !go.isAsset && !go.ddol) DestroyNow(go);
			SceneManager.activeScene = new Scene(name);
			suspend++;
			try { build(); }
			finally { suspend--; }
			WakeAll(objects.ToArray());
			SceneManager.RaiseLoaded(SceneManager.activeScene, LoadSceneMode.Single);
		}

		// ---- coroutines ----

		// Runs c up to its next wait: null or any other value = next frame, WaitForEndOfFrame, another
		// Coroutine (till it ends); an IEnumerator (a CustomYieldInstruction too) runs nested.
		internal static void Advance(Coroutine c)
		{
			while (!c.done)
			{
				System.Collections.IEnumerator top = c.stack.Peek();
				bool more;
				try { more = top.MoveNext(); }
				catch (Exception e)
				{
					Report(e);
					c.done = true;
					return;
				}
				if (c.done) return;
				if (!more)
				{
					c.stack.Pop();
					if (c.stack.Count == 0) c.done = true;
					continue;
				}
				object y = top.Current;
				c.waitFor = null;
				c.endOfFrame = false;
				c.waitFrame = frameCount;
				if (y is System.Collections.IEnumerator nested) c.stack.Push(nested);
				else if (y is Coroutine other) { if (!other.done) { c.waitFor = other; return; } }
				else
				{
					// Only WaitForEndOfFrame and Coroutine are told apart here, so any other
					// yielded value resumes after one frame. Unity's own timed and fixed-step
					// instructions wait by their own rules.
					c.endOfFrame = y is WaitForEndOfFrame;
					return;
				}
			}
		}

		static void ResumeCoroutines(bool endOfFrame)
		{
			foreach (Coroutine c in coroutines.ToArray())
			{
				if (c.done) continue;
				if (c.owner.destroyed || !c.owner.m_GameObject.live) c.done = true;
				else if (endOfFrame ? c.endOfFrame : !c.endOfFrame && (c.waitFor != null ? c.waitFor.done : c.waitFrame < frameCount))
					Advance(c);
			}
			coroutines.RemoveAll(c => c.done);
		}

		internal static void StopCoroutines(MonoBehaviour b)
		{
			foreach (Coroutine c in coroutines)
				if (ReferenceEquals(c.owner, b)) c.done = true;
		}

		static void StopCoroutines(GameObject go)
		{
			foreach (Coroutine c in coroutines)
				if (ReferenceEquals(c.owner.m_GameObject, go)) c.done = true;
		}

		// ---- invokes (scaled time) ----

		sealed class InvokeCall
		{
			internal MonoBehaviour owner;
			internal string name;
			internal double due;
			internal float rate;
			internal bool cancelled;
		}

		internal static void AddInvoke(MonoBehaviour b, string name, float delay, float rate)
		{
			invokes.Add(new InvokeCall { owner = b, name = name, due = time + delay, rate = rate });
		}

		internal static void CancelInvoke(MonoBehaviour b, string name)
		{
			foreach (InvokeCall c in invokes)
				if (ReferenceEquals(c.owner, b) && (name == null || c.name == name)) c.cancelled = true;
		}

		static void RunInvokes()
		{
			foreach (InvokeCall c in invokes.ToArray())
			{
				if (c.cancelled || (c.cancelled = c.owner.destroyed) || c.due > time + 1e-5) continue;
				if (c.rate > 0) c.due += c.rate;
				else c.cancelled = true;
				MethodInfo m = FindMethod(c.owner.GetType(), c.name, null);
				if (m == null) Debug.LogError("Trying to Invoke method: " + c.owner.GetType().Name + "." + c.name + " couldn't be called.");
				else Call(c.owner, m);
			}
			invokes.RemoveAll(c => c.cancelled);
		}

		static string FindResources()
		{
			foreach (string start in new[] { AppContext.BaseDirectory, Directory.GetCurrentDirectory() })
				for (DirectoryInfo d = new DirectoryInfo(start); d != null; d = d.Parent)
				{
					string candidate = Path.Combine(d.FullName, "Resources");
					if (Directory.Exists(candidate)) return candidate;
				}
			return Path.Combine(Directory.GetCurrentDirectory(), "Resources");
		}
	}

	// Game time: advances by Engine.frameDeltaTime a frame (not the wall clock), so runs repeat exactly.
	public static class Time
	{
		/// <summary>
		/// Inside FixedUpdate this still gives the frame's time, while Unity returns Time.fixedTime
		/// there.
		/// </summary>
		public static float time { get { return (float)Engine.time; } }
		public static float deltaTime { get { return Engine.deltaTime; } }
		public static float unscaledDeltaTime { get { return Engine.unscaledDeltaTime; } }
		public static float realtimeSinceStartup { get { return (float)Engine.realtime; } }
		public static float fixedDeltaTime { get { return Engine.fixedDeltaTime; } set { Engine.fixedDeltaTime = value; } }
		public static float timeScale { get { return Engine.timeScale; } set { Engine.timeScale = Math.Max(0f, value); } }
	}
}
