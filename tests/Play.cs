using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using Object = UnityEngine.Object;

// The engine's state is static: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Starts a scene of example/ from a fresh save and drives it with the start's typed commands.
/// </summary>
static class Play {

	static Play () {
		Scenes.Register();
	}

	public static void Start (string scene, params (string key, int value)[] save) {
		PlayerPrefs.DeleteAll();
		foreach (var (key, value) in save) {
			PlayerPrefs.SetInt(key, value);
		}
		Time.timeScale = 1;
		UnityEngine.Random.InitState(0);
		WeaponSelection.SelectedWeapon = WeaponSelection.SelectedCastle = 1;
		Engine.Load(scene);
		Engine.Step(Terminal.FrameTime);
	}

	public static void Do (params string[] commands) {
		foreach (string command in commands) {
			Terminal.Run(command);
		}
	}

	public static T Find<T> () where T : Object {
		return (T)Object.FindObjectOfType(typeof(T));
	}

	public static T[] All<T> () {
		return Object.FindObjectsOfType(typeof(T)).Cast<T>().ToArray();
	}

	public static string Text (string name) {
		return All<Text>().First(t => t.name == name).text;
	}

	public static bool Shown (string name) {
		return SceneKit.Panels.Any(p => p != null && p.name == name && p.activeInHierarchy);
	}
}
