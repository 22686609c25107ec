// Stand-in for the Unity engine: input, saved progress and the application, as src/ calls them.
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine {
	public static class Input {
		public static Vector3 mousePosition;
		static bool held, down;
		static readonly HashSet<KeyCode> keys = new HashSet<KeyCode>();

		public static bool GetMouseButton(int button) => button == 0 && held;
		public static bool GetMouseButtonDown(int button) => button == 0 && down;
		public static bool GetKeyDown(KeyCode key) => keys.Contains(key);

		// For the host: the left button goes down (or stays held), goes up, and a key is pressed this frame.
		public static void Press() { down = !held; held = true; }
		public static void Release() => held = false;
		public static void PressKey(KeyCode key) => keys.Add(key);

		internal static void EndFrame() { down = false; keys.Clear(); }
	}

	// One key=value line per key in a plain text file, read on first use and written on each SetInt.
	public static class PlayerPrefs {
		public static string path = "playerprefs.txt";
		static Dictionary<string, int> values;

		static Dictionary<string, int> Values => values ??= File.Exists(path)
			? File.ReadAllLines(path).Select(l => l.Split('=')).ToDictionary(p => p[0], p => int.Parse(p[1]))
			: new Dictionary<string, int>();

		public static int GetInt(string key, int defaultValue) => Values.TryGetValue(key, out var v) ? v : defaultValue;

		public static void SetInt(string key, int value) {
			Values[key] = value;
			File.WriteAllLines(path, Values.Select(p => p.Key + "=" + p.Value));
		}

		internal static void Forget() => values = null;
	}

	public static class Application {
		public static string loadedLevelName { get; internal set; }
		public static void LoadLevel(int index) => Loop.pending = index;
		public static void Quit() => Loop.quit = true;
	}
}
