/*
 * Reads one typed command a line, drives the engine with it, and prints the screen as text. Run
 * matches the first word and the word count against six commands, parsing numbers in the invariant
 * culture; anything else prints an error. Screen lists enabled texts, every button, shown panels
 * and bars that SceneKit registered, and each monster with its place and health.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Text;
using UnityEngine;
using UnityEngine.UI;
using Object = UnityEngine.Object;

/// <summary>
/// Typed input, one command a line, and the screen as text.
/// </summary>
public static class Terminal {

	/// <summary>
	/// 0.02 seconds a frame, 50 frames a second.
	/// </summary>
	public const float FrameTime = 0.02f;

	// Each command but wait and screen is followed by one frame.
	public static void Run (string line) {
		// Runs of spaces count as one, so a blank line gives no words and does nothing.
		string[] words = line.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
		if (words.Length == 0) {
			return;
		}
		KeyCode key;
		float x, z, seconds;
		if (words[0] == "click" && words.Length == 2) {
			// The first Button with that name; when names repeat, the others can't be clicked by
			// name.
			Button button = Object.FindObjectsOfType(typeof(Button)).Cast<Button>().FirstOrDefault(b => b.name == words[1]);
			if (button == null) {
				Console.WriteLine("No button " + words[1] + " on the screen");
			} else if (!button.image.raycastTarget) {
				Console.WriteLine("Button " + words[1] + " takes no clicks");
			} else {
				button.onClick.Invoke();
			}
		} else if (words[0] == "key" && words.Length == 2 && Enum.TryParse(words[1], out key)) {
			Input.PressKey(key);
		} else if (words[0] == "press" && words.Length == 3 && Number(words[1], out x) && Number(words[2], out z)) {
			// The two numbers become the x and y of the press point, with z 0.
			Input.Press(new Vector3(x, z, 0));
		} else if (words[0] == "release" && words.Length == 1) {
			Input.Release();
		} else if (words[0] == "wait" && words.Length == 2 && Number(words[1], out seconds)) {
			// wait 1 gives 50 frames. wait 0.01 gives 0.5, which Math.Round rounds to even, 0, so
			// no frame runs.
			for (int i = 0; i < Math.Round(seconds / FrameTime); i++) {
				Engine.Step(FrameTime);
			}
			// Returns so no extra frame follows.
			return;
		} else if (words[0] == "screen" && words.Length == 1) {
			Console.Write(Screen());
			return;
		} else {
			Console.WriteLine("Unknown command: " + line);
			return;
		}
		Engine.Step(FrameTime);
	}

	static bool Number (string word, out float value) {
		// Invariant culture, so "0.5" parses whatever the machine's locale.
		return float.TryParse(word, NumberStyles.Float, CultureInfo.InvariantCulture, out value);
	}

	// The scene, its texts, buttons, shown panels, bars and monsters.
	public static string Screen () {
		StringBuilder screen = new StringBuilder("== " + Engine.SceneName + " ==\n");
		foreach (Text text in Object.FindObjectsOfType(typeof(Text)).Cast<Text>().Where(t => t.enabled && t.text != "")) {
			screen.AppendLine("text " + text.name + ": " + text.text);
		}
		foreach (Button button in Object.FindObjectsOfType(typeof(Button)).Cast<Button>()) {
			Sprite sprite = button.image.sprite;
			// A button with a sprite shows its name in brackets; one whose image takes no raycasts
			// shows as greyed.
			screen.AppendLine("button " + button.name + (sprite != null ? " [" + sprite.name + "]" : "") + (button.image.raycastTarget ? "" : " (greyed)"));
		}
		// The null check skips destroyed panels; only panels active in the hierarchy are listed.
		foreach (GameObject panel in SceneKit.Panels.Where(p => p != null && p.activeInHierarchy)) {
			screen.AppendLine("shown " + panel.name);
		}
		foreach (Image bar in SceneKit.Bars.Where(b => b != null && b.gameObject.activeInHierarchy)) {
			// P0 prints a fill of 0.5 as 50 %.
			screen.AppendLine(string.Format(CultureInfo.InvariantCulture, "bar {0}: {1:P0}", bar.name, bar.fillAmount));
		}
		foreach (Enemy enemy in Object.FindObjectsOfType(typeof(Enemy)).Cast<Enemy>()) {
			Vector3 at = enemy.transform.position;
			// Health is the x scale of HealthBarProgress, so a scale of 1 prints as 100 %.
			screen.AppendLine(string.Format(CultureInfo.InvariantCulture, "monster {0} at x {1:F1} z {2:F1}, health {3:P0}", enemy.name, at.x, at.z, enemy.HealthBarProgress.transform.localScale.x));
		}
		return screen.ToString();
	}
}
