/*
 * Exercises a tower-defence level end to end by driving play through scripted commands and
 * checking game objects, UI text and saved player settings. Level loads Theme1 with a level number
 * and save values, and every test calls it first because each call starts a fresh scene. Spawn
 * places a motionless copy of a monster prefab for tests that need a fixed target. Spawned
 * advances time while killing everything it sees, so the waves keep moving and it records their
 * order. The tests cover wave progression, shooting, monster movement and death, healing, castle
 * health, mana and spells, pausing, gem refills and level unlocking.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class LevelTests {

	// Theme1 for a level, with weapon 1 and castle 1 chosen unless the save says otherwise.
	static GameManager Level (int level, params (string, int)[] save) {
		// The save pairs come after the three defaults, so a save key such as SelectedCastle in
		// the castle test repeats a default and must win to change the choice.
		Play.Start("Theme1", new[] { ("SelectedLevel", level), ("SelectedWeapon", 1), ("SelectedCastle", 1) }.Concat(save).ToArray());
		return Play.Find<GameManager>();
	}

	// A monster copied from the level's prefab, standing still at (x, z).
	static Enemy Spawn (int prefab, float x, float z) {
		GameObject copy = (GameObject)Object.Instantiate(Play.Find<WaveManager>().enemyPrefab[prefab], new Vector3(x, 0, z), Quaternion.identity);
		// With speed zero the copy stays where it was placed; tests that need walking set Speed
		// again afterwards.
		copy.GetComponent<Enemy>().Speed = 0;
		return copy.GetComponent<Enemy>();
	}

	// Waits second by second, noting each monster that appears and killing it.
	static List<string> Spawned (int seconds) {
		List<Enemy> seen = new List<Enemy>();
		for (int i = 0; i < seconds; i++) {
			Play.Do("wait 1");
			foreach (Enemy enemy in Play.All<Enemy>()) {
				if (!seen.Contains(enemy)) {
					seen.Add(enemy);
				}
				// Killing every monster each second clears the field, which the next wave waits
				// for, so the returned names follow wave order.
				enemy.Health = 0;
			}
		}
		// Names come from the Instantiate copies, hence the "(Clone)" suffix the tests compare
		// against.
		return seen.Select(e => e.name).ToList();
	}

	[Fact]
	public void WavesSpawnFromTheTableAndTheLastCompletesTheLevel () {
		GameManager game = Level(1);
		Play.Do("click CloseHelp", "wait 1.1");
		Assert.Equal("Wave :1/3", Play.Text("WaveLabel"));
		Assert.Single(Play.All<Enemy>());
		Play.Do("wait 6");
		Assert.Equal(2, Play.All<Enemy>().Length);
		// Every monster must spawn on one of five lanes spaced 4 apart, from x -12 to x 4.
		Assert.All(Play.All<Enemy>(), e => Assert.Contains(e.transform.position.x, new[] { -12f, -8, -4, 0, 4 }));
		// The next wave waits for the field to clear.
		Play.Do("wait 6");
		Assert.Equal(2, Play.All<Enemy>().Length);
		Assert.Equal("Wave :1/3", Play.Text("WaveLabel"));

		// The two monsters already alive are seen first, so the eleven Orcs are the whole rest of
		// the level's three waves.
		Assert.Equal(Enumerable.Repeat("Orc(Clone)", 11), Spawned(60));
		Assert.Equal("Wave :3/3", Play.Text("WaveLabel"));
		Assert.True(Play.Shown("LevelCompletePanel"));
		Assert.Equal(GameState.Complete, game.gameState);
	}

	[Fact]
	public void EachWaveStartsOnceAfterAOneMonsterWaveOrAFieldClearedWhilePaused () {
		Level(2);
		// Shrinking the first wave to one monster checks that a one-monster wave still starts the
		// next wave exactly once.
		Play.Find<WaveInfo>().EnemyCount[0] = 1;
		Assert.Equal(new[] { "Orc(Clone)", "OrcPack(Clone)", "OrcPack(Clone)" }.Concat(Enumerable.Repeat("Orc(Clone)", 5)), Spawned(60));
		Assert.True(Play.Shown("LevelCompletePanel"));

		Level(1);
		Play.Do("click CloseHelp", "wait 7.1");
		foreach (Enemy enemy in Play.All<Enemy>()) {
			enemy.Health = 0;
		}
		// Dead monsters linger for their death animation, so the loop waits until they are
		// destroyed before pausing.
		while (Play.All<Enemy>().Length > 0) {
			Play.Do("wait 0.02");
		}
		Play.Do("click Pause", "wait 1");
		// The wave still advances while paused, but the level does not complete.
		Assert.Equal("Wave :2/3", Play.Text("WaveLabel"));
		Assert.False(Play.Shown("LevelCompletePanel"));
		Play.Do("click Resume", "wait 6.1");
		Assert.Single(Play.All<Enemy>());
	}

	[Fact]
	public void MixedCodesPickCombinedMonstersAndHealersTakeTheirSlots () {
		Level(14);
		List<string> spawned = Spawned(40);
		Assert.Equal(14, Play.Find<WaveManager>().CurrentLevel);
		// Wave 1 is code 61, the last combined prefab; wave 2 is code 37 with two healers.
		string[] wave2 = { "ArchWizard(Clone)", "ArchWizard(Clone)", "ArchWizard(Clone)", "Curer(Clone)" };
		Assert.Equal(new[] { "ElderDragon(Clone)", "ElderDragon(Clone)" }.Concat(wave2).Concat(wave2), spawned.Take(10));
	}

	[Fact]
	public void TowerAimsAndFiresAtTheAttackRateWithTheSavedLevels () {
		Level(2);
		// Level 2 has no help panel, so pressing fires at once without closing it.
		Play.Do("press 0 30");
		Bullet shot = Play.Find<Bullet>();
		Assert.Equal(new[] { 1f, 1 }, new[] { shot.Damage, shot.maxHit });
		Assert.Equal(0.6f, Play.Find<Tower>().FireRate);
		Play.Do("release");

		GameManager game = Level(2, ("WeaponDamage1", 3), ("WeaponAttack1", 2), ("WeaponSpecial1", 3));
		Tower tower = Play.Find<Tower>();
		Play.Do("press 10 30", "wait 0.9");
		Assert.Equal(new Vector3(10, 1, 30), game.Aim.transform.position);
		// A facing of (10, 0, -18) toward the aim point (10, 30) puts the tower at x 0, z 48,
		// which is why the bullets below travel toward negative z.
		Assert.Equal(new Vector3(10, 0, -18).normalized, tower.transform.forward);
		Bullet[] bullets = Play.All<Bullet>();
		// At the faster attack level, 0.9 seconds of holding yields exactly two shots.
		Assert.Equal(2, bullets.Length);
		Assert.All(bullets, b => Assert.Equal(new[] { 2f, 2 }, new[] { b.Damage, b.maxHit }));
		Assert.True(bullets[1].GetComponent<Rigidbody>().velocity.z < 0);
		Play.Do("release", "wait 1");
		Assert.False(tower.Shooting);
		// After release no new shots are fired, and the two bullets from the hold are still there.
		Assert.Equal(2, Play.All<Bullet>().Length);
	}

	[Fact]
	public void BulletsTakeTheirDamageOffUpToTheirHitCount () {
		Level(1, ("WeaponDamage1", 3), ("WeaponSpecial1", 3));
		Play.Do("click CloseHelp");
		Enemy front = Spawn(0, 0, 30), back = Spawn(0, 0, 20), last = Spawn(0, 0, 10);
		Play.Do("wait 0.1", "press 0 5", "release", "wait 0.8");
		// Each Orc starts at 3 health. The nearest Orc loses 2, the next loses 1, and the third is
		// untouched.
		Assert.Equal(new[] { 1f, 2, 3 }, new[] { front.Health, back.Health, last.Health });
		Assert.Equal(1f / 3, front.HealthBarProgress.transform.localScale.x, 0.001f);
		Assert.Empty(Play.All<Bullet>());
	}

	[Fact]
	public void MonstersWalkDieAndVanish () {
		Level(1);
		Enemy orc = Spawn(0, 4, 10);
		orc.Speed = 2;
		Play.Do("wait 1");
		float z = orc.transform.position.z;
		// Walking speed 2 for one second moves the Orc from z 10 to about z 12, so monsters walk
		// toward positive z.
		Assert.Equal(12, z, 0.1f);
		orc.Health = 0;
		Play.Do("wait 0.1");
		Assert.True(orc.Dead);
		Assert.False(orc.GetComponent<BoxCollider>().enabled || orc.HealthParent.activeSelf);
		// Animator value 2 is the death animation; the attack test expects 1.
		Assert.Equal(2, orc.Anim.GetInteger("CurrentAnim"));
		Assert.Equal(z, orc.transform.position.z, 0.1f);
		Play.Do("wait 1.5");
		// Unity reports a destroyed object as equal to null, so this checks that the corpse is
		// removed about 1.5 seconds after death.
		Assert.True(orc == null);
	}

	[Fact]
	public void MonstersStopAtTheCastleAndHitItEverySecond () {
		Level(1);
		Enemy orc = Spawn(0, 4, 40);
		orc.Speed = 2;
		Play.Do("wait 2");
		Assert.Equal(0, orc.Speed);
		Assert.Equal(Enemy.EnemyState.Attack, orc.State);
		Assert.Equal(1, orc.Anim.GetInteger("CurrentAnim"));
		float z = orc.transform.position.z;
		Assert.Equal(100, Castle.instance.Health);
		Play.Do("wait 3");
		Assert.Equal(z, orc.transform.position.z);
		// Three seconds of attacks take 6 health, so each once-a-second hit removes 2.
		Assert.Equal(94, Castle.instance.Health);
	}

	[Fact]
	public void HealerRestoresADamagedMonster () {
		Level(1);
		Enemy orc = Spawn(0, 6, 12);
		Enemy healer = Spawn(5, 0, 4);
		healer.Speed = 2;
		Play.Do("wait 0.1");
		orc.Health = 1;
		Play.Do("wait 8");
		// The healer walks to the damaged Orc and brings it from 1 back to 3 health.
		Assert.Equal(3, orc.Health);
		Assert.NotNull(orc.transform.FindChild("HealEffect(Clone)"));
	}

	[Fact]
	public void CastleHealthComesFromItsLevelAndZeroLosesTheLevel () {
		Level(1);
		Assert.Equal(100, Castle.instance.maxHealth);
		GameManager game = Level(2, ("SelectedCastle", 2), ("CastleHealth2", 3));
		Assert.True(game.Themes[1].activeSelf);
		Assert.Equal("225/225", Play.Text("HealthText"));
		Castle.instance.Health = 0;
		Play.Do("wait 0.1");
		Assert.True(Play.Shown("GameOver"));
		Assert.Equal(0, Time.timeScale);
		Assert.Equal(GameState.Complete, game.gameState);
		Play.Do("click Pause");
		// After game over, the Pause button no longer opens its panel.
		Assert.False(Play.Shown("PausePanel"));
	}

	[Fact]
	public void ManaRefillsAndFullRingsCastTheChosenSpellForItsMana () {
		Assert.Equal(100, Level(1).MaxMana);
		GameManager game = Level(2, ("ManaLevel1", 2), ("Spell1", 3), ("Spell2", 5), ("Spell3", 6));
		Assert.Equal(120, game.MaxMana);
		SpellButton[] spells = game.SpellButtons.Select(b => b.GetComponent<SpellButton>()).ToArray();
		Assert.Equal(new[] { SpellType.Spell4, SpellType.Spell6, SpellType.Spell7 }, spells.Select(s => s.Type));
		Play.Do("wait 5");
		// Half full after 5 seconds means a spell ring takes about 10 seconds to fill.
		Assert.Equal(0.5f, spells[0].ring.fillAmount, 0.01f);
		Play.Do("click SpellButton1");
		// Clicking a ring that is not full does not select its spell.
		Assert.False(game.SpellSelected);
		Play.Do("wait 5.1");
		Assert.True(spells.All(s => s.isFilled && s.isActive));

		Play.Do("click SpellButton1", "press 5 20", "release");
		Assert.Equal(new Vector3(5, 0, 20), Play.All<Transform>().Single(t => t.name == "SpellEffect4(Clone)").position);
		Assert.Equal(90, game.ManaAmount);
		// A cast spell moves from the front of the queue to the back.
		Assert.Equal(new[] { spells[1], spells[2], spells[0] }, game.SpellsQ);
		Assert.False(spells[0].isFilled);
		Play.Do("wait 5");
		// Mana rises from 90 to 95 in 5 seconds, one point per second.
		Assert.Equal(95, game.ManaAmount, 0.01f);
		game.ManaAmount = 40;
		Play.Do("wait 0.1");
		Assert.Equal(1, game.ActiveSpells);
		// With 40 mana only one spell stays usable, the one at the front of the queue.
		Assert.Equal(new[] { true, false, false }, game.SpellsQ.Select(s => s.isActive));
	}

	[Fact]
	public void FirstLevelOpensPausedOnItsHelpAndPauseToggles () {
		GameManager game = Level(1);
		Assert.True(Play.Shown("HelpPanel"));
		Play.Do("press 0 20", "release");
		// While help is shown, presses fire nothing.
		Assert.Empty(Play.All<Bullet>());
		Play.Do("click CloseHelp");
		Assert.False(Play.Shown("HelpPanel"));
		Assert.Equal(GameState.Active, game.gameState);
		Play.Do("click Pause");
		Assert.True(Play.Shown("PausePanel"));
		Assert.Equal(0, Time.timeScale);
		Play.Do("key Escape");
		Assert.False(Play.Shown("PausePanel"));
		Assert.Equal(1, Time.timeScale);
		// Escape reopens the pause panel, and Resume closes it the same way a second Escape does.
		Play.Do("key Escape", "click Resume");
		Assert.Equal(GameState.Active, game.gameState);
		Assert.Equal(1, Time.timeScale);
	}

	[Fact]
	public void RefillCostsGemsAndOpensTheStoreWhenShort () {
		GameManager game = Level(2, ("TotalGems", 7));
		game.ManaAmount = 10;
		Play.Do("click ManaPlusBtn");
		Assert.True(game.ManaPlusBtn.GetComponent<Animator>().enabled);
		Assert.Equal(new[] { "Refill mana for 5 Gems", "7" }, new[] { Play.Text("RefillText"), Play.Text("TotalGems") });
		// The refill popup freezes the game until a choice is made.
		Assert.Equal(0, Time.timeScale);
		Play.Do("click Refill");
		Assert.Equal(100, game.ManaAmount);
		// The first refill costs 5 gems and leaves 2 of the 7. The next refill costs 10.
		Assert.Equal(2, PlayerPrefs.GetInt("TotalGems"));
		Assert.Equal(1, Time.timeScale);
		Assert.False(Play.Shown("RefillPopup"));

		Play.Do("click ManaPlusBtn");
		Assert.Equal("Refill mana for 10 Gems", Play.Text("RefillText"));
		Play.Do("click Refill");
		Assert.True(Play.Shown("StorePopup"));
		// When gems fall short, the store opens instead, no gems are spent and time stays frozen.
		Assert.Equal(2, PlayerPrefs.GetInt("TotalGems"));
		Assert.Equal(0, Time.timeScale);
	}

	[Theory]
	[InlineData(2, 3)]
	[InlineData(9, 9)]
	public void CompletingLevelTwoOpensLevelThreeAndNeverLowersWhatIsOpen (int unlocked, int expected) {
		Level(2, ("LevelsUnlocked", unlocked));
		Spawned(90);
		Assert.Equal("Wave :3/3", Play.Text("WaveLabel"));
		Assert.True(Play.Shown("LevelCompletePanel"));
		// Clearing level 2 raises LevelsUnlocked to 3 when fewer levels are open and leaves a
		// higher value such as 9 unchanged.
		Assert.Equal(expected, PlayerPrefs.GetInt("LevelsUnlocked"));
	}
}
