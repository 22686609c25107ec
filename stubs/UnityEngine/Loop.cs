// Stand-in for the Unity engine: the frame loop that the host drives. Not part of the engine's API.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
	public static class Loop {
		// Build index to scene name and the method that builds the scene's objects.
		public static readonly Dictionary<int, (string name, Action build)> Scenes = new Dictionary<int, (string, Action)>();
		public static bool quit;
		public static IReadOnlyList<GameObject> Objects => objects;

		internal static List<GameObject> objects = new List<GameObject>(), destroying = new List<GameObject>();
		internal static List<Call> invokes = new List<Call>();
		internal static List<Routine> routines = new List<Routine>();
		internal static double now;
		internal static int? pending;
		internal static bool building;
		static readonly Dictionary<(Type, string, int), MethodInfo> methods = new Dictionary<(Type, string, int), MethodInfo>();

		internal class Call { public MonoBehaviour owner; public string method; public double at; public float every; }
		internal class Routine { public MonoBehaviour owner; public IEnumerator steps; public string name; public double at; public bool stopped; }

		public static void Reset() {
			objects.ForEach(Gone);
			objects.Clear();
			destroying.Clear();
			invokes.Clear();
			routines.Clear();
			Physics2D.touching.Clear();
			now = 0;
			Time.time = Time.deltaTime = 0;
			pending = null;
			quit = building = false;
			Application.loadedLevelName = null;
			Input.Release();
			Input.EndFrame();
			Input.mousePosition = default;
			PlayerPrefs.Forget();
		}

		// Every object not kept by DontDestroyOnLoad goes; the scene's objects are built, then woken,
		// then every live object hears OnLevelWasLoaded. Start comes with the next frame.
		public static void Load(int index) {
			foreach (var g in objects.ToList()) if (!Root(g).kept) Kill(g);
			var (name, build) = Scenes[index];
			Application.loadedLevelName = name;
			int first = objects.Count;
			building = true;
			build();
			building = false;
			foreach (var g in objects.Skip(first).ToList())
				if (g.activeInHierarchy) foreach (var b in Scripts(g)) if (!b.awoken) Activate(b);
			// Sent with no argument, so only a parameterless OnLevelWasLoaded is found; Unity
			// passes the level index.
			foreach (var g in objects.Where(g => g.activeInHierarchy).ToList()) Message(g, "OnLevelWasLoaded");
		}

		public static void Step(float dt) {
			now += dt;
			Time.time = (float)now;
			Time.deltaTime = dt;
			StartScripts();
			// Only Update is sent each frame; Unity also calls FixedUpdate and LateUpdate, which
			// scripts here never receive.
			foreach (var b in Running()) if (b.started && Runs(b)) Send(b, "Update");
			RunTimers();
			Physics2D.Simulate(dt);
			// Scripts turned on since Update start before they can hear OnBecameVisible.
			StartScripts();
			Visibility();
			Input.EndFrame();
			Flush();
			if (pending is int index) {
				pending = null;
				Load(index);
				Flush();
			}
		}

		internal static List<T> Live<T>() => objects.Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<T>()).ToList();
		static List<Behaviour> Scripts(GameObject g) => g.components.OfType<Behaviour>().ToList();
		static bool Runs(Behaviour b) => b.enabled && b.awoken && b.gameObject.activeInHierarchy;
		static List<Behaviour> Running() => objects.SelectMany(Scripts).Where(Runs).ToList();

		static GameObject Root(GameObject g) => g.transform.parent == null ? g : Root(g.transform.parent.gameObject);

		static void StartScripts() {
			foreach (var b in Running()) if (!b.started) {
				b.started = true;
				Send(b, "Start");
			}
		}

		internal static void Activate(Behaviour b) {
			b.awoken = true;
			Send(b, "Awake");
			if (b.enabled) Send(b, "OnEnable");
		}

		// An object turned on in the hierarchy wakes its scripts the first time, else re-enables them.
		internal static void Switch(GameObject g, bool on) {
			if (building) return;
			foreach (var b in Scripts(g))
				if (on && !b.awoken) Activate(b);
				else if (b.enabled && b.awoken) Send(b, on ? "OnEnable" : "OnDisable");
		}

		internal static void Message(GameObject g, string method, params object[] args) {
			foreach (var b in Scripts(g)) if (b.awoken) Send(b, method, args);
		}

		// Calls the named method, private ones too, if the script has it; an error is reported and the frame goes on.
		internal static object Send(Component target, string method, params object[] args) {
			var type = target.GetType();
			var key = (type, method, args.Length);
			if (!methods.TryGetValue(key, out var m))
				methods[key] = m = type.GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic,
					null, Array.ConvertAll(args, a => a.GetType()), null);
			try {
				return m?.Invoke(target, args);
			}
			catch (TargetInvocationException e) {
				Console.Error.WriteLine($"{type.Name}.{method}: {e.InnerException}");
				return null;
			}
		}

		internal static void Run(MonoBehaviour owner, IEnumerator steps, string name) {
			var r = new Routine { owner = owner, steps = steps, name = name };
			routines.Add(r);
			Advance(r);
		}

		static void Advance(Routine r) {
			try {
				r.stopped |= !r.steps.MoveNext();
			}
			catch (Exception e) {
				Console.Error.WriteLine($"{r.owner.GetType().Name} coroutine: {e}");
				r.stopped = true;
			}
			// A step that yields anything other than WaitForSeconds is due at once, so RunTimers
			// can resume it later in the same frame; Unity waits for the next frame.
			r.at = now + (r.steps.Current is WaitForSeconds w ? w.seconds : 0);
		}

		static void RunTimers() {
			for (Call c; (c = invokes.Where(i => i.at <= now + 1e-6).OrderBy(i => i.at).FirstOrDefault()) != null;) {
				if (c.every > 0) c.at += c.every;
				else invokes.Remove(c);
				Send(c.owner, c.method);
			}
			foreach (var r in routines.ToList()) if (!r.stopped && r.at <= now + 1e-6) Advance(r);
			routines.RemoveAll(r => r.stopped);
		}

		static void Visibility() {
			var eye = Camera.main;
			foreach (var g in objects.ToList())
				foreach (var r in g.components.OfType<Renderer>()) {
					// Seen here only means the object's position lies in the main camera's view;
					// Unity tests the renderer's bounds against every camera, the Scene view
					// included.
					bool seen = eye != null && r.enabled && g.activeInHierarchy && eye.Sees(g.transform.position);
					if (seen == r.isVisible) continue;
					r.isVisible = seen;
					if (g.activeInHierarchy) foreach (var b in Scripts(g).Where(Runs)) Send(b, seen ? "OnBecameVisible" : "OnBecameInvisible");
				}
		}

		internal static GameObject Clone(GameObject original) {
			var map = new Dictionary<Object, Object>();
			var copy = Copy(original, null, map);
			foreach (var c in map.Values.OfType<MonoBehaviour>())
				for (var t = c.GetType(); t != typeof(MonoBehaviour); t = t.BaseType)
					foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
						if (f.GetValue(c) is Object o && map.TryGetValue(o, out var twin)) f.SetValue(c, twin);
			foreach (var g in copy.Tree().ToList()) if (g.activeInHierarchy) Switch(g, true);
			return copy;
		}

		// Copies an object, its components' field values and its children; the map pairs each original with its copy.
		static GameObject Copy(GameObject original, Transform parent, Dictionary<Object, Object> map) {
			var copy = new GameObject(original.name) { tag = original.tag, layer = original.layer, active = original.active };
			map[original] = copy;
			map[original.transform] = copy.transform;
			copy.transform.parent = parent;
			copy.transform.position = original.transform.position;
			copy.transform.rotation = original.transform.rotation;
			foreach (var c in original.components.Where(c => !(c is Transform))) {
				var twin = (Component)c.Copy();
				twin.gameObject = copy;
				if (twin is Behaviour b) b.awoken = b.started = false;
				if (twin is Renderer r) r.isVisible = false;
				copy.components.Add(twin);
				map[c] = twin;
			}
			foreach (var child in original.transform.children.ToList()) Copy(child.gameObject, copy.transform, map);
			return copy;
		}

		static void Flush() {
			while (destroying.Count > 0) {
				var g = destroying[0];
				destroying.RemoveAt(0);
				foreach (var part in g.Tree().ToList()) Kill(part);
			}
		}

		static void Kill(GameObject g) {
			if (g.destroyed) return;
			if (g.activeInHierarchy) foreach (var b in Scripts(g)) if (b.enabled && b.awoken) Send(b, "OnDisable");
			Gone(g);
			objects.Remove(g);
			g.transform.parent?.children.Remove(g.transform);
			invokes.RemoveAll(c => c.owner.destroyed);
			routines.RemoveAll(r => r.owner.destroyed);
		}

		static void Gone(GameObject g) {
			g.destroyed = true;
			g.components.ForEach(c => c.destroyed = true);
		}
	}
}
