// Engine stand-in: the host that runs frames, scenes and script messages, and the knobs a test or program sets.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class EngineHost
	{
		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
		internal static readonly List<Coroutine> routines = new List<Coroutine>();
		internal static readonly List<Object> doomed = new List<Object>();
		internal static readonly Dictionary<string, Object> prefabs = new Dictionary<string, Object>(StringComparer.OrdinalIgnoreCase);
		internal static readonly HashSet<string> buttons = new HashSet<string>();
		static readonly List<KeyValuePair<string, Action>> scenes = new List<KeyValuePair<string, Action>>();
		static readonly Dictionary<(Type, string, int), MethodInfo> methods = new Dictionary<(Type, string, int), MethodInfo>();
		static string level, persistent;
		internal static int frame;
		internal static double now;
		internal static bool endOfFrame;

		public static readonly List<string> Log = new List<string>();
		public static RuntimePlatform Platform = RuntimePlatform.LinuxPlayer;
		internal static readonly string ResourcesPath = Path.Combine(AppContext.BaseDirectory, "Resources");

		public static string PersistentDataPath
		{
			get
			{
				var env = Environment.GetEnvironmentVariable("PERSISTENT_DATA_PATH");
				persistent ??= string.IsNullOrEmpty(env) ? Directory.CreateTempSubdirectory("persistent-").FullName : env;
				Directory.CreateDirectory(persistent);
				return persistent;
			}
			set { persistent = value; }
		}

		// Destroys every object and forgets scenes, prefabs, buttons, log and time.
		public static void Reset()
		{
			foreach (var go in objects.ToArray()) if (!go.destroyed && go.transform.parent == null) Kill(go);
			objects.Clear(); behaviours.Clear(); routines.Clear(); doomed.Clear();
			scenes.Clear(); prefabs.Clear(); buttons.Clear(); Resources.cache.Clear(); Log.Clear();
			level = null; Application.loadedLevelName = null;
			frame = 0; now = 0; Time.deltaTime = 0;
			Platform = RuntimePlatform.LinuxPlayer;
		}

		// One frame: Start of new scripts, Update, coroutines, end of frame, pending Destroy, pending level load.
		public static void Step(float deltaTime = 1f / 60)
		{
			// While a request is open a frame lasts its time, so that the answer comes within the frames it takes.
			if (WWW.open > 0) System.Threading.Thread.Sleep((int)(deltaTime * 1000));
			frame++;
			now += deltaTime;
			Time.deltaTime = deltaTime;
			// Scripts that a Start makes start in the same frame too.
			for (bool again = true; again;)
			{
				again = false;
				foreach (var b in behaviours.ToArray())
					if (b.live && !b.started) { b.started = again = true; Call(b, "Start", null); }
			}
			foreach (var b in behaviours.ToArray())
				if (b.live && b.started) Call(b, "Update", null);
			Resume(false);
			endOfFrame = true;
			Resume(true);
			endOfFrame = false;
			while (doomed.Count > 0)
			{
				var o = doomed[0];
				doomed.RemoveAt(0);
				if (o) Kill(o);
			}
			if (level != null) LoadPending();
		}

		public static void StepSeconds(float seconds)
		{
			for (var end = now + seconds - 1e-6; now < end;) Step();
		}

		public static void RegisterScene(string name, Action build)
		{
			int i = scenes.FindIndex(s => s.Key == name);
			if (i < 0) scenes.Add(new KeyValuePair<string, Action>(name, build));
			else scenes[i] = new KeyValuePair<string, Action>(name, build);
		}

		// A GameObject kept out of the scene: no lifecycle, not found by Find, cloned by Instantiate.
		public static GameObject CreatePrefab(string name) { return new GameObject(name) { asset = true }; }
		public static void RegisterPrefab(string resourcesPath, Object asset) { prefabs[resourcesPath] = asset; }

		public static void SendMessageToAll(string method, object arg)
		{
			foreach (var go in objects.ToArray()) if (go.Active) Send(go, method, arg);
		}

		public static void SetButton(string name, bool down) { if (down) buttons.Add(name); else buttons.Remove(name); }

		internal static void LoadLevel(string name)
		{
			if (scenes.Any(s => s.Key == name)) level = name;
			else Debug.LogError("Level '" + name + "' couldn't be loaded because it has not been registered");
		}

		static void LoadPending()
		{
			var name = level;
			level = null;
			foreach (var go in objects.ToArray())
				if (!go.destroyed && go.transform.parent == null && !go.asset && !go.keep) Kill(go);
			Application.loadedLevelName = name;
			int index = scenes.FindIndex(s => s.Key == name);
			scenes[index].Value();
			SendMessageToAll("OnLevelWasLoaded", index);
		}

		// Brings the scripts of a subtree (or one script) in line with its active state: Awake, OnEnable, OnDisable.
		internal static void Refresh(GameObject go, Component only = null)
		{
			foreach (var c in go.comps.ToArray())
			{
				if (!(c is MonoBehaviour b) || b.destroyed || only != null && c != only) continue;
				if (!b.awake && go.Active) { b.awake = true; behaviours.Add(b); Call(b, "Awake", null); }
				bool on = go.Active && b.enabled && b.awake && !b.destroyed;
				if (on != b.live) { b.live = on; Call(b, on ? "OnEnable" : "OnDisable", null); }
				if (!go.Active) b.StopAllCoroutines();
			}
			if (only == null) foreach (var k in go.transform.kids.ToArray()) Refresh(k.gameObject);
		}

		internal static void Kill(Object o)
		{
			if (o is GameObject go)
			{
				foreach (var k in go.transform.kids.ToArray()) Kill(k.gameObject);
				// Every script is told before any component goes, as OnDestroy may still use them.
				foreach (var c in go.comps.ToArray()) if (c is MonoBehaviour b) Retire(b);
				foreach (var c in go.comps.ToArray()) if (!(c is Transform)) Kill(c);
				go.transform.destroyed = true;
				go.transform.parent?.kids.Remove(go.transform);
				objects.Remove(go);
			}
			else if (o is Transform) return;
			else if (o is Component c)
			{
				if (c is MonoBehaviour b) Retire(b);
				c.gameObject.comps.Remove(c);
			}
			o.destroyed = true;
		}

		static void Retire(MonoBehaviour b)
		{
			if (!behaviours.Remove(b)) return;
			if (b.live) { b.live = false; Call(b, "OnDisable", null); }
			b.StopAllCoroutines();
			if (b.awake) Call(b, "OnDestroy", null);
		}

		static void Resume(bool eof)
		{
			foreach (var c in routines.ToArray())
				if (!c.done && c.Ready(eof)) c.Advance();
			routines.RemoveAll(c => c.done);
		}

		// Sends a message to every script of the object: the method with one parameter gets the value.
		internal static void Send(GameObject go, string method, object value)
		{
			foreach (var b in go.comps.OfType<MonoBehaviour>().ToArray()) Call(b, method, value);
		}

		static MethodInfo Find(Type type, string name, int parameterCount)
		{
			if (methods.TryGetValue((type, name, parameterCount), out var m)) return m;
			for (var t = type; t != null && m == null; t = t.BaseType)
				m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
					.FirstOrDefault(x => x.Name == name && x.GetParameters().Length == parameterCount);
			return methods[(type, name, parameterCount)] = m;
		}

		// Calls a script method by name; an exception is logged as the engine does, and an IEnumerator result runs as a coroutine.
		static void Call(MonoBehaviour b, string name, object value)
		{
			var m = (value != null ? Find(b.GetType(), name, 1) : null) ?? Find(b.GetType(), name, 0);
			if (m == null || b.destroyed && name != "OnDestroy") return;
			try
			{
				var r = m.Invoke(b, m.GetParameters().Length == 1 ? new[] { value } : null);
				if (r is IEnumerator e) b.StartCoroutine(e);
			}
			catch (TargetInvocationException e)
			{
				Debug.LogException(e.InnerException);
			}
		}
	}
}
