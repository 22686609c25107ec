using System.Globalization;
using System.Linq;
using UnityEngine;

// The start: loads build index 0, then plays one typed command a line at 60 frames a second.
public static class Play {
	const float Frame = 1f / 60;

	public static void Main() {
		Scenes.Register();
		Loop.Load(0);
		for (string line; !Loop.quit && (line = System.Console.ReadLine()) != null;) Command(line);
	}

	public static void Command(string line) {
		var words = line.Split(' ', System.StringSplitOptions.RemoveEmptyEntries);
		float seconds = 0;
		if (words.Length == 0) return;
		if (words[0] == "click" && words.Length == 2) Click(words[1], 0);
		else if (words[0] == "hold" && words.Length == 3 && float.TryParse(words[2], NumberStyles.Float, CultureInfo.InvariantCulture, out seconds)) Click(words[1], seconds);
		else if (words[0] == "key" && words.Length == 2 && System.Enum.TryParse(words[1], out KeyCode key)) {
			Input.PressKey(key);
			Run(1);
		}
		else if (words[0] == "wait" && words.Length == 2 && float.TryParse(words[1], NumberStyles.Float, CultureInfo.InvariantCulture, out seconds)) Run((int)System.Math.Round(seconds / Frame));
		else if (words[0] == "look" && words.Length == 1) Look();
		else System.Console.WriteLine($"not understood: {line}");
	}

	static void Run(int frames) {
		for (int i = 0; i < frames && !Loop.quit; i++) Loop.Step(Frame);
	}

	// The mouse goes over the first enabled 3D collider of an active object whose tag or name is target,
	// the left button goes down for one frame (or is held for seconds), then one more frame runs.
	static void Click(string target, float seconds) {
		var button = Loop.Objects.Where(g => g.activeInHierarchy && (g.tag == target || g.name == target))
			.Select(g => g.GetComponent<Collider>()).FirstOrDefault(c => c != null && c.enabled);
		if (button == null || Camera.main == null) {
			System.Console.WriteLine($"nothing to click: {target}");
			return;
		}
		Input.mousePosition = Camera.main.WorldToScreenPoint(button.transform.position);
		Input.Press();
		Run(System.Math.Max(1, (int)System.Math.Round(seconds / Frame)));
		Input.Release();
		Run(1);
	}

	static string Number(float f) => f.ToString("0.#", CultureInfo.InvariantCulture);

	static void Look() {
		var seen = Loop.Objects.Where(g => g.activeInHierarchy && g.GetComponent<Renderer>() is Renderer r && r.enabled && r.isVisible)
			.Select(g => $" {g.name}({Number(g.transform.position.x)},{Number(g.transform.position.y)})");
		System.Console.WriteLine(Application.loadedLevelName + ":" + string.Concat(seen));
		foreach (var slider in Loop.Objects.Where(g => g.activeInHierarchy).Select(g => g.GetComponent<UnityEngine.UI.Slider>()).Where(s => s != null))
			System.Console.WriteLine($"{slider.gameObject.name} {Number(slider.value)}");
	}
}
