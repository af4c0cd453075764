/*
 * Builds the menu scene: an AudioManager with a music source, three music clips, five child sound
 * sources and nine sound clips, then a LevelSelection root holding twenty level buttons and two
 * animated icons.
 */
using System.Linq;
using UnityEngine;

/// <summary>
/// The level list, with the AudioManager that is kept across scenes and the two animated icons.
/// </summary>
public static class MenuScene {

	public static void Build () {
		GameObject sound = SceneKit.New("AudioManager");
		AudioManager audio = sound.AddComponent<AudioManager>();
		audio.MusicSource = sound.AddComponent<AudioSource>();
		audio.AllMusic = new[] { new AudioClip("MenuMusic"), new AudioClip("LevelMusic1"), new AudioClip("LevelMusic2") };
		// Five sources, Source0 to Source4, so PlaySound's source argument must be 0 to 4.
		audio.Sources = Enumerable.Range(0, 5).Select(i => SceneKit.New("Source" + i, sound).AddComponent<AudioSource>()).ToArray();
		// 0 shot, 1 cast, 2 hit, 6 click, 8 upgrade.
		audio.Sounds = new[] { "Shot", "Cast", "Hit", "Sound3", "Sound4", "Sound5", "Click", "Sound7", "Upgrade" }.Select(n => new AudioClip(n)).ToArray();

		GameObject menu = SceneKit.New("LevelSelection");
		menu.AddComponent<LevelSelection>().LockSprite = new Sprite("Lock");
		// Levels 1 to 20; each button calls SelectThisLevel on its own LevelButton, which holds
		// its LevelNum.
		for (int i = 1; i <= 20; i++) {
			GameObject go = SceneKit.New("Level" + i, menu);
			LevelButton level = go.AddComponent<LevelButton>();
			level.LevelNum = i;
			SceneKit.Button(go, level.SelectThisLevel);
			SceneKit.Label("Level" + i + "Text", go);
		}

		GameObject spark = SceneKit.New("SparkIcon", menu, 0, 2, 0);
		type3Script sparks = spark.AddComponent<type3Script>();
		sparks.type3Spark1 = SceneKit.New("Spark1", spark);
		sparks.type3Spark2 = SceneKit.New("Spark2", spark);
		sparks.MGIcon = SceneKit.New("MGIcon", spark);
		GameObject icon = SceneKit.New("SpriteIcon", menu);
		icon.AddComponent<SpriteRenderer>();
		// Five sprites, Icon0 to Icon4.
		icon.AddComponent<type4Script>().type4SpirteList = SceneKit.Sprites("Icon", 5);
	}
}
