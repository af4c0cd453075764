using UnityEngine;

/// <summary>
/// Registers a builder for each scene name that the scripts load.
/// </summary>
public static class Scenes {

	public static void Register () {
		Add("Menu", MenuScene.Build);
		Add("LevelSelection", MenuScene.Build);
		Add("Loading", () => SceneKit.New("Loading").AddComponent<Loading>());
		Add("UpgradePage", UpgradeScene.Build);
		Add("WeaponSelection", SelectionScene.Build);
		Add("Theme1", LevelScene.Build);
	}

	static void Add (string name, System.Action build) {
		Engine.Register(name, () => {
			SceneKit.Panels.Clear();
			SceneKit.Bars.Clear();
			build();
		});
	}
}
