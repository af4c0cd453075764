/*
 * Builds the level scene in code: a config object, a Level object holding the wave and game
 * managers, camera and ground, three inactive theme roots each with a castle, three inactive
 * weapon roots each with a tower, spawn points, monster prefabs and the HUD. Build hands every
 * part to fields of GameManager, WaveManager, Tower, Castle or Curer, which read them when the
 * scene runs. The number tables hold one value per upgrade level or per difficulty. Every enemy
 * prefab comes from Monster, so all share one box, animator, health bar, strength and hit sound,
 * and differ by class, name, health and speed.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Theme1, the scene of every level. Monsters spawn near z = 0 and walk along +z to the castle at
/// z = 45; the tower stands behind it at z = 48 and shoots back along the field.
/// </summary>
public static class LevelScene {

	public static void Build () {
		SceneKit.New("gameConfigs").AddComponent<gameConfigs>();
		GameObject level = SceneKit.New("Level");
		level.AddComponent<WaveInfo>();
		WaveManager waves = level.AddComponent<WaveManager>();
		GameManager game = level.AddComponent<GameManager>();

		// Camera 60 up over z = 25, the middle of the ground, tagged MainCamera so lookups by that
		// tag find it.
		SceneKit.New("Main Camera", null, 0, 60, 25).AddComponent<Camera>().tag = "MainCamera";
		GameObject ground = SceneKit.New("Ground", null, 0, 0, 25);
		ground.tag = "Ground";
		// Layer 8 is the only layer the RaycastLayers mask below selects.
		ground.layer = 8;
		BoxCollider floor = ground.AddComponent<BoxCollider>();
		floor.center = new Vector3(0, -0.5f, 0);
		// With the object at z = 25, this box spans x -20 to 20, z -5 to 55 and y -1 to 0, so its
		// top face is y = 0. It covers the spawn row at z = 2, the castle at 45 and the towers at
		// 48.
		floor.size = new Vector3(40, 1, 60);
		// 1 << 8 sets only bit 8, so a raycast masked with it can hit the ground and nothing on
		// other layers.
		game.RaycastLayers = 1 << 8;
		game.Aim = SceneKit.New("Aim");
		game.indArrow = SceneKit.New("Arrow");

		game.Themes = new GameObject[3];
		for (int i = 0; i < 3; i++) {
			game.Themes[i] = SceneKit.New("Theme" + (i + 1));
			game.Themes[i].SetActive(false);
			GameObject walls = SceneKit.New("Castle", game.Themes[i], 0, 0, 45);
			// Six health values, one per castle health level, scaled by 1 + i / 2f: theme 1 keeps
			// 100 to 250, theme 2 gets 150 to 375, theme 3 gets 200 to 500. The float division
			// makes i = 1 give 1.5 and not 1.
			walls.AddComponent<Castle>().HealthLevels = new float[] { 100, 125, 150, 175, 200, 250 }.Select(h => h * (1 + i / 2f)).ToArray();
			BoxCollider gate = walls.AddComponent<BoxCollider>();
			gate.center = new Vector3(0, 2, 0);
			// A wall 40 wide, as wide as the ground, 4 high and 2 deep at z = 45, across the path
			// of monsters walking along +z.
			gate.size = new Vector3(40, 4, 2);
		}

		// One inactive bullet prefab, shared by GameManager and all three towers.
		GameObject bullet = SceneKit.Prefab("Bullet");
		bullet.AddComponent<Bullet>();
		bullet.AddComponent<Rigidbody>().mass = 0.5f;
		bullet.AddComponent<BoxCollider>().size = new Vector3(0.5f, 0.5f, 0.5f);
		game.Bullet = bullet;
		game.Weapons = new GameObject[3];
		for (int i = 0; i < 3; i++) {
			game.Weapons[i] = SceneKit.New("Weapon" + (i + 1), null, 0, 0, 48);
			game.Weapons[i].SetActive(false);
			Tower tower = SceneKit.New("Tower", game.Weapons[i], 0, 1, 0).AddComponent<Tower>();
			// BolletOrigin sits one unit along the tower's local +z, toward the far end of the
			// field.
			SceneKit.New("BolletOrigin", tower.gameObject, 0, 0, 1);
			// WeaponNo is 1-based, while the Weapons array index is 0-based.
			tower.WeaponNo = i + 1;
			tower.Bullet = bullet;
			// Six levels per table; fire rates are the same for every weapon and fall from 0.6 to
			// 0.25.
			tower.fireRatesValues = new[] { 0.6f, 0.5f, 0.42f, 0.35f, 0.3f, 0.25f };
			// Same 1 + i / 2f scaling as castle health: weapon 3's top damage is 4 × 2 = 8.
			tower.DamageValues = new[] { 1f, 1.5f, 2, 2.5f, 3, 4 }.Select(d => d * (1 + i / 2f)).ToArray();
			tower.SpecialValues = new[] { 1, 1, 2, 2, 3, 3 };
		}

		// Seven points at x = -12, -8, … 12 on the line z = 2, 4 apart and inside the ground's x
		// range.
		waves.SpawnPoints = Enumerable.Range(0, 7).Select(i => SceneKit.New("SpawnPoint" + i, null, -12 + 4 * i, 0, 2).transform).ToArray();
		GameObject heal = SceneKit.Prefab("HealEffect");
		// Order matters: the next line reads index 5 as the Curer.
		waves.enemyPrefab = new[] {
			Monster<Orc>("Orc", 3, 2), Monster<Crawler>("Crawler", 2, 3), Monster<Wizard>("Wizard", 4, 2),
			Monster<OrgeHitter>("OrgeHitter", 6, 1.5f), Monster<Griffon>("Griffon", 3, 3.5f), Monster<Curer>("Curer", 3, 2)
		};
		// If enemyPrefab were reordered, GetComponent<Curer> on index 5 would return null and this
		// assignment would throw.
		waves.enemyPrefab[5].GetComponent<Curer>().HealEffect = heal;
		waves.CombiEnemyPrefab = new[] {
			Monster<Orc>("OrcPack", 5, 2), Monster<Crawler>("CrawlerPack", 4, 3), Monster<Wizard>("WizardPack", 6, 2),
			Monster<OrgeHitter>("OrgeHitterPack", 9, 1.5f), Monster<Griffon>("GriffonPack", 5, 3.5f), Monster<Orc>("OrcBrute", 8, 1.5f),
			Monster<Wizard>("ArchWizard", 8, 2), Monster<Griffon>("GriffonRider", 8, 3), Monster<OrgeHitter>("OrgeChief", 12, 1.2f),
			Monster<Dragon>("Dragon", 15, 1.5f), Monster<Dragon>("ElderDragon", 20, 1.2f)
		};
		// Only the Dragon and ElderDragon entries pass the null filter. Each gets its own FireBall
		// prefab and a mouth point 2 up and 1 forward.
		foreach (Dragon dragon in waves.CombiEnemyPrefab.Select(e => e.GetComponent<Dragon>()).Where(d => d != null)) {
			dragon.FireBall = SceneKit.Prefab("FireBall");
			dragon.MouthRef = SceneKit.New("Mouth", dragon.gameObject, 0, 2, 1).transform;
		}

		GameObject hud = SceneKit.New("Hud");
		waves.Wave = SceneKit.Label("WaveLabel", hud);
		game.ManaBar = SceneKit.Bar("ManaBar", hud);
		game.HealthBar = SceneKit.Bar("HealthBar", hud);
		game.manaText = SceneKit.Label("ManaText", hud);
		game.HealthText = SceneKit.Label("HealthText", hud);
		game.SpellsGui = new GUITexture[0];
		game.SpellButtons = new Button[3];
		for (int i = 0; i < 3; i++) {
			GameObject go = SceneKit.New("SpellButton" + (i + 1), hud);
			SpellButton spell = go.AddComponent<SpellButton>();
			// The ring starts empty; SpellButton fills it toward 1 over its fillTime.
			spell.ring = SceneKit.Bar("Ring" + (i + 1), go);
			spell.ring.fillAmount = 0;
			Button button = null;
			// button is declared first so the lambda captures the variable, which holds the Button
			// by the time it is clicked. Each pass of the loop has its own variable, so each click
			// passes its own button.
			button = game.SpellButtons[i] = SceneKit.Button(go, () => game.SpellButtonEvent(button));
		}
		// SpellEffect1 to SpellEffect8, one per SpellType in order, with a matching 30 mana cost
		// below.
		game.SpellPrefabs = Enumerable.Range(1, 8).Select(i => SceneKit.Prefab("SpellEffect" + i)).ToArray();
		game.requiredMana = new[] { 30, 30, 30, 30, 30, 30, 30, 30 };
		game.SpellSpotPrefab = SceneKit.Prefab("SpellSpot", "SpellSpot");
		// Six mana values, one per mana upgrade level.
		game.ManaVaules = new float[] { 100, 120, 140, 160, 180, 200 };
		game.manaRefillCosts = new[] { 5, 10, 20 };

		SceneKit.Button("Pause", hud, game.PauseGame);
		game.PausePanel = SceneKit.Panel("PausePanel", hud);
		SceneKit.Button("Resume", game.PausePanel, game.Resume);
		game.introHelp = SceneKit.Panel("HelpPanel", hud);
		// Hides the help panel, then resumes, in that order, because listeners are added in the
		// order given.
		SceneKit.Button("CloseHelp", game.introHelp, () => game.introHelp.SetActive(false), game.Resume);
		game.LCPnael = SceneKit.Panel("LevelCompletePanel", hud);
		// Castle shows the loss by activating this GUITexture's game object.
		game.GameOver = SceneKit.Panel("GameOver", hud).AddComponent<GUITexture>();
		game.ManaPlusBtn = SceneKit.New("ManaPlusBtn", hud);
		game.ManaPlusBtn.AddComponent<Animator>();
		// ManaPlusBtn already exists, so the overload that takes a GameObject puts the button on
		// it.
		SceneKit.Button(game.ManaPlusBtn, game.openRefill);
		game.refillPopup = SceneKit.Panel("RefillPopup", hud);
		game.refillDiscription = SceneKit.Label("RefillText", game.refillPopup);
		game.mTotalGemsText = SceneKit.Label("TotalGems", game.refillPopup);
		SceneKit.Button("Refill", game.refillPopup, game.RefillMana);
		SceneKit.Button("CloseRefill", game.refillPopup, game.closeRefill);
		game.StorePopup = SceneKit.Panel("StorePopup", hud);
		SceneKit.Button("CloseStore", game.StorePopup, () => game.StorePopup.SetActive(false), game.closeRefill);
	}

	// A monster prefab tagged Enemy, with its box, animator, health bar and health for the three
	// difficulty levels.
	static GameObject Monster<T> (string name, float health, float speed) where T : Enemy, new() {
		// Inactive and tagged Enemy, the tag that Castle's trigger checks.
		GameObject go = SceneKit.Prefab(name, "Enemy");
		T enemy = go.AddComponent<T>();
		go.AddComponent<Animator>();
		BoxCollider box = go.AddComponent<BoxCollider>();
		box.center = new Vector3(0, 1, 0);
		// Raised by 1 so the 2-high box rests on y = 0.
		box.size = new Vector3(2, 2, 2.5f);
		// The bar sits 2.5 up, above the 2-high box.
		enemy.HealthParent = SceneKit.New("HealthParent", go, 0, 2.5f, 0);
		enemy.HealthBarProgress = SceneKit.New("HealthBarProgress", enemy.HealthParent);
		// One value per difficulty: an Orc with health 3 gets 3, 4.5 and 6.
		enemy.HealthLevels = new[] { health, health * 1.5f, health * 2 };
		enemy.Speed = speed;
		enemy.Strength = 2;
		enemy.HitSound = 2;
		return go;
	}
}
