/*
 * Checks sounds, tweens, icon animation and console logging on the Menu, UpgradePage and Theme1
 * scenes. Each case begins with Play.Start, which clears the save and writes only the listed keys,
 * then drives the scene with Play.Do's typed commands. Assertions read engine objects directly:
 * AudioManager sources, transforms and sprite names.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using Object = UnityEngine.Object;

public class EffectsTests {

	[Fact]
	public void ClicksUpgradesShotsHitsCastsAndLevelsPlayTheirSounds () {
		Play.Start("Menu", ("TotalCoins", 500));
		AudioManager audio = AudioManager.instance;
		Play.Do("click Level1");
		Assert.Equal("Click", audio.Sources[1].clip.name);
		Assert.True(audio.Sources[1].isPlaying);
		Play.Do("wait 0.04", "click Weapon1Damage", "click DamageUpgradeNow");
		Assert.Equal("Upgrade", audio.Sources[4].clip.name);

		Play.Start("Theme1", ("SelectedLevel", 2), ("SelectedWeapon", 1), ("SelectedCastle", 1));
		// The same AudioManager instance survives the switch from Menu to Theme1, so the sources
		// checked before the switch are the ones checked after it.
		Assert.Same(audio, AudioManager.instance);
		Assert.Equal("LevelMusic1", audio.MusicSource.clip.name);
		Assert.True(audio.MusicSource.loop && audio.MusicSource.isPlaying);
		// An enemy is placed at z 30 before the shot, and the Hit sound is checked 0.3 s after the
		// release.
		Object.Instantiate(Play.Find<WaveManager>().enemyPrefab[0], new Vector3(0, 0, 30), Quaternion.identity);
		Play.Do("press 0 20", "release");
		Assert.Equal("Shot", audio.Sources[1].clip.name);
		Play.Do("wait 0.3");
		Assert.Equal("Hit", audio.Sources[4].clip.name);
		Play.Do("wait 10", "click SpellButton1", "press 0 10", "release");
		Assert.Equal("Cast", audio.Sources[2].clip.name);
	}

	[Fact]
	public void ClickedButtonPunchesItsScaleAndComesBack () {
		Play.Start("Menu");
		Transform button = Play.All<Button>().First(b => b.name == "Level2").transform;
		Play.Do("click Level2", "wait 0.5");
		Assert.True(button.localScale.x > 1.05f && button.localScale.y > 1.05f);
		Play.Do("wait 0.6");
		Assert.Equal(Vector3.one, button.localScale);
	}

	[Fact]
	public void SparkIconLoopsItsSparksWhileItPulses () {
		Play.Start("Menu");
		type3Script icon = Play.Find<type3Script>();
		float x = icon.transform.position.x, y = icon.transform.position.y - 0.9f;
		List<float[]> seen = new List<float[]>();
		// Samples fall 0.5, 1, 1.5, 2.5, 3 and 3.5 s after the start frame. Each row holds the
		// icon's x scale and both sparks' x and y offsets from the icon, with y measured from a
		// point 0.9 below it.
		foreach (string wait in new[] { "wait 0.5", "wait 0.5", "wait 0.5", "wait 1", "wait 0.5", "wait 0.5" }) {
			Play.Do(wait);
			Vector3 spark1 = icon.type3Spark1.transform.position, spark2 = icon.type3Spark2.transform.position;
			seen.Add(new[] { icon.MGIcon.transform.localScale.x, spark1.x - x, spark1.y - y, spark2.x - x, spark2.y - y });
		}
		float[][] expected = {
			new[] { 0.7f, -0.59f, 2 - 1.1f, 0.565f, 2 - 1.1f },
			new[] { 1f, -1.18f, 0.9f, 1.13f, 0.9f },
			new[] { 0.7f, -1.18f, 0.48f, 1.13f, 0.48f },
			new[] { 0.7f, 1.13f, 0.48f, -1.18f, 0.48f },
			new[] { 1f, 1.13f, 1.25f, -1.18f, 1.25f },
			new[] { 0.7f, -0.025f, 1.25f, -0.025f, 1.25f }
		};
		for (int i = 0; i < expected.Length; i++) {
			for (int j = 0; j < 5; j++) {
				Assert.Equal(expected[i][j], seen[i][j], 0.05f);
			}
		}
	}

	[Fact]
	public void SpriteIconCyclesItsSprites () {
		Play.Start("Menu");
		SpriteRenderer icon = Play.Find<SpriteRenderer>();
		Play.Do("wait 0.25");
		List<string> shown = new List<string>();
		// The six samples fall 0.75 to 3.25 s after the start frame. The expected list moves on
		// one sprite per sample and wraps from Icon4 back to Icon0.
		for (int i = 0; i < 6; i++) {
			Play.Do("wait 0.5");
			shown.Add(icon.sprite.name);
		}
		Assert.Equal(new[] { "Icon1", "Icon2", "Icon3", "Icon4", "Icon0", "Icon1" }, shown);
	}

	[Fact]
	public void WeaponUpgradeButtonsLogTheSpec () {
		Play.Start("UpgradePage");
		StringWriter log = new StringWriter();
		TextWriter console = Console.Out;
		Console.SetOut(log);
		try {
			Play.Do("click Weapon1Attack", "click AttackClose", "click Weapon2Special");
		} finally {
			Console.SetOut(console);
		}
		Assert.Contains("SPectype1", log.ToString());
		Assert.Contains("Update Attck", log.ToString());
		Assert.Contains("Update Special power", log.ToString());
	}
}
