using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Helpers that build a scene's objects in code, and the panels and bars that the screen shows.
/// </summary>
public static class SceneKit {

	public static readonly List<GameObject> Panels = new List<GameObject>();
	public static readonly List<Image> Bars = new List<Image>();

	// An object at a place relative to its parent.
	public static GameObject New (string name, GameObject parent = null, float x = 0, float y = 0, float z = 0) {
		GameObject go = new GameObject(name);
		if (parent != null) {
			go.transform.parent = parent.transform;
		}
		go.transform.localPosition = new Vector3(x, y, z);
		return go;
	}

	// Kept inactive, like the engine's prefabs; Instantiate makes active copies.
	public static GameObject Prefab (string name, string tag = "Untagged") {
		GameObject go = New(name);
		go.tag = tag;
		go.SetActive(false);
		return go;
	}

	public static GameObject Panel (string name, GameObject parent, bool active = false) {
		GameObject go = New(name, parent);
		go.SetActive(active);
		Panels.Add(go);
		return go;
	}

	public static Text Label (string name, GameObject parent) {
		return New(name, parent).AddComponent<Text>();
	}

	public static Image Bar (string name, GameObject parent) {
		Image bar = New(name, parent).AddComponent<Image>();
		Bars.Add(bar);
		return bar;
	}

	public static Button Button (string name, GameObject parent, params Action[] onClick) {
		return Button(New(name, parent), onClick);
	}

	// A button runs its handlers, then ButtonEffect's click.
	public static Button Button (GameObject go, params Action[] onClick) {
		Button button = go.AddComponent<Button>();
		button.image = go.AddComponent<Image>();
		foreach (Action call in onClick) {
			button.onClick.AddListener(call);
		}
		button.onClick.AddListener(go.AddComponent<ButtonEffect>().onclick);
		return button;
	}

	public static Sprite[] Sprites (string name, int count) {
		return Enumerable.Range(0, count).Select(i => new Sprite(name + i)).ToArray();
	}
}
