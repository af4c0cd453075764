/*
 * Follows the menu flow from level choice through loading, the upgrade page and the loadout screen
 * into a level, checking scene names, saved PlayerPrefs, texts and shown panels. Every Play.Start
 * begins from a cleared save plus the listed keys and resets the static weapon and castle
 * selections to 1, so each case sets only what it needs.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenuTests {

	[Fact]
	public void FreshSaveOpensLevelOneOnlyAndGoesThroughLoadingToTheUpgradePage () {
		Play.Start("Menu");
		Button second = System.Array.Find(Play.All<Button>(), b => b.name == "Level2");
		// On a fresh save only Level1 is open: Level2 carries the Lock sprite, and clicking it
		// keeps the Menu scene.
		Assert.Equal("Lock", second.image.sprite.name);
		Assert.Null(System.Array.Find(Play.All<Button>(), b => b.name == "Level1").image.sprite);

		Play.Do("click Level2");
		Assert.Equal("Menu", Engine.SceneName);
		Play.Do("click Level1");
		Assert.Equal(1, PlayerPrefs.GetInt("SelectedLevel"));
		Assert.Equal("Loading", Engine.SceneName);
		Play.Do("wait 0.02");
		Assert.Equal("UpgradePage", Engine.SceneName);
	}

	[Fact]
	public void LoadingGoesOnToItsLevel () {
		// LevelToGo is static and Play.Start does not reset it, so it must be set before the start
		// frame in which Loading moves on.
		Loading.LevelToGo = "WeaponSelection";
		Play.Start("Loading");
		Assert.Equal("WeaponSelection", Engine.SceneName);
	}

	[Theory]
	[InlineData(0, 1, 1, 4, "1")]
	[InlineData(5, 1, 1, 5, "2")]
	[InlineData(11, 2, 2, 7, "4")]
	[InlineData(15, 3, 3, 8, "5")]
	public void UpgradePageUnlocksByLevelsUnlocked (int levels, int weapons, int castles, int spells, string skill) {
		Play.Start("UpgradePage", ("LevelsUnlocked", levels), ("TotalCoins", 70), ("TotalGems", 9), ("SelectedLevel", 3));
		Assert.Equal(weapons, PlayerPrefs.GetInt("WeaponsUnlocked"));
		Assert.Equal(castles, PlayerPrefs.GetInt("CastlesUnlocked"));
		Assert.Equal(spells, PlayerPrefs.GetInt("SpellsUnlocked"));
		Assert.Equal(skill, Play.Text("Skill"));
		Assert.Equal(new[] { "Player", "70", "9", "3" }, new[] { Play.Text("PlayerName"), Play.Text("Coins"), Play.Text("Gems"), Play.Text("Level") });
	}

	[Fact]
	public void UpgradePageSwitchesPanelsAndLeaves () {
		Play.Start("UpgradePage");
		Assert.True(Play.Shown("WeaponsPanel"));
		Play.Do("click ShowPanel2");
		Assert.True(Play.Shown("CastlePanel"));
		Assert.False(Play.Shown("WeaponsPanel"));
		Play.Do("click ShowPanel4");
		Assert.True(Play.Shown("ManaPanel"));

		// With a popup open, Escape closes it and the page stays; panels do not switch.
		Play.Do("click Mana1Upgrade", "click ShowPanel1", "key Escape");
		Assert.True(Play.Shown("ManaPanel"));
		Assert.False(Play.Shown("ManaPopup"));
		Assert.Equal("UpgradePage", Engine.SceneName);
		// With no popup left open, Escape leaves the page for LevelSelection.
		Play.Do("key Escape");
		Assert.Equal("LevelSelection", Engine.SceneName);

		Play.Start("UpgradePage");
		Play.Do("click LoadWeaponSelection");
		Assert.Equal("WeaponSelection", Engine.SceneName);
		Play.Start("UpgradePage");
		Play.Do("click LoadLevelSelection");
		Assert.Equal("Menu", Engine.SceneName);
	}

	[Fact]
	public void WeaponUpgradesArePaidInCoinsOrGems () {
		Play.Start("UpgradePage", ("TotalCoins", 1000), ("TotalGems", 15));
		Assert.Equal("1/6", Play.Text("Weapon1DamageLevel"));
		// With 1000 coins, damage and attack each cost 200, leaving 600. The special upgrade is
		// paid in gems instead, taking 15 down to 5 and leaving the coins alone.
		Play.Do("click Weapon1Damage");
		Assert.Equal(new[] { "1", "2", "200" }, new[] { Play.Text("DamageCurrent"), Play.Text("DamageNext"), Play.Text("DamageCost") });
		Play.Do("click DamageUpgradeNow", "click DamageClose");
		Assert.Equal(2, PlayerPrefs.GetInt("WeaponDamage1"));
		Assert.Equal(800, PlayerPrefs.GetInt("TotalCoins"));
		Assert.Equal("2/6", Play.Text("Weapon1DamageLevel"));

		Play.Do("click Weapon1Attack", "click AttackUpgradeNow", "click AttackClose");
		Assert.Equal(2, PlayerPrefs.GetInt("WeaponAttack1"));
		Assert.Equal(600, PlayerPrefs.GetInt("TotalCoins"));

		Play.Do("click Weapon1Special", "click SpecialUpgradeNow");
		Assert.Equal(2, PlayerPrefs.GetInt("WeaponSpecial1"));
		Assert.Equal(5, PlayerPrefs.GetInt("TotalGems"));
		Assert.Equal(600, PlayerPrefs.GetInt("TotalCoins"));

		// Five gems do not pay the next 20: the store opens and nothing is saved.
		Play.Do("click SpecialUpgradeNow");
		Assert.True(Play.Shown("StorePopup"));
		Assert.Equal(2, PlayerPrefs.GetInt("WeaponSpecial1"));
		Assert.Equal(5, PlayerPrefs.GetInt("TotalGems"));
	}

	[Fact]
	public void WeaponUpgradesStopAtTheLastLevelAndLockedWeaponsOpenNothing () {
		// Attack level 6 is the top of the x/6 scale, so its popup shows no next level and the
		// upgrade button stops taking clicks. Then 100 coins cannot pay the 200 damage step, which
		// opens the store and saves nothing.
		Play.Start("UpgradePage", ("TotalCoins", 100), ("WeaponAttack1", 6));
		Play.Do("click Weapon1Attack");
		Assert.Equal("No more Upgrades", Play.Text("AttackNextTitle"));
		Assert.False(Play.Find<Upgrader>().UpgradeButton.image.raycastTarget);
		Play.Do("click AttackClose", "click Weapon1Damage", "click DamageUpgradeNow");
		Assert.True(Play.Shown("StorePopup"));
		Assert.Equal(100, PlayerPrefs.GetInt("TotalCoins"));
		Assert.Equal(0, PlayerPrefs.GetInt("WeaponDamage1"));

		// With no levels unlocked only one weapon is open, as the theory above shows for 0 levels.
		// So Weapon2 shows its lock and opens no popup.
		Play.Do("click DamageClose", "click Weapon2Damage");
		Assert.False(Play.Shown("DamagePopup"));
		Assert.True(Play.Shown("Weapon2Lock"));
	}

	[Theory]
	[InlineData("ShowPanel2", "Castle1Health", "Health", "CastleHealth1", "Castle1HealthLevel", "Castle2Health")]
	[InlineData("ShowPanel3", "Spell1Strength", "Strength", "SpellStrenght1", "Spell1StrengthLevel", "Spell5Strength")]
	[InlineData("ShowPanel4", "Mana1Upgrade", "Mana", "ManaLevel1", "Mana1Level", null)]
	public void CastleSpellAndManaUpgrades (string tab, string card, string popup, string key, string label, string locked) {
		// Castle 2 and spell 5 get saved levels yet stay locked, so a saved level alone does not
		// open their popups. Mana has no locked card to try.
		Play.Start("UpgradePage", ("TotalCoins", 1000), ("CastleHealth2", 2), ("SpellStrenght5", 2));
		Play.Do("click " + tab);
		Assert.Equal("1/6", Play.Text(label));
		Play.Do("click " + card);
		Assert.Equal(new[] { "1", "2", "200" }, new[] { Play.Text(popup + "Current"), Play.Text(popup + "Next"), Play.Text(popup + "Cost") });
		Play.Do("click " + popup + "UpgradeNow");
		// The open popup refreshes after buying, so Next moves on to 3.
		Assert.Equal("3", Play.Text(popup + "Next"));
		Play.Do("click " + popup + "Close");
		Assert.Equal(2, PlayerPrefs.GetInt(key));
		Assert.Equal(800, PlayerPrefs.GetInt("TotalCoins"));
		Assert.Equal("2/6", Play.Text(label));
		if (locked != null) {
			Play.Do("click " + locked);
			Assert.False(Play.Shown(popup + "Popup"));
		}
	}

	[Fact]
	public void LoadoutNeedsEveryChoiceAndTakesItToTheLevel () {
		// Spell1 to Spell3 preselect three spells from the save, and SpellsUnlocked is 5, so
		// Spell6 lies past the unlocked ones.
		Play.Start("WeaponSelection", ("WeaponsUnlocked", 2), ("CastlesUnlocked", 2), ("SpellsUnlocked", 5), ("Spell1", 4), ("Spell2", 1), ("Spell3", 0));
		WeaponSelection selection = Play.Find<WeaponSelection>();
		Assert.Equal(3, selection.SelectedSpells.Count);
		Play.Do("click Spell6", "click Spell3");
		Assert.Equal(3, selection.SelectedSpells.Count);
		// After the Spell5 click the set is no longer three, so gotoLevel shows the spell message.
		// The checks run spells first, then weapon, then castle.
		Play.Do("click Spell5", "click gotoLevel");
		Assert.Equal("Must select three spells to continue", Play.Text("Text"));
		Play.Do("click CloseMsg", "click Spell3");
		// Play.Start sets both static selections to 1, so each is zeroed by hand to test a missing
		// choice.
		WeaponSelection.SelectedWeapon = 0;
		Play.Do("click gotoLevel");
		Assert.Equal("Must select one Weapon to continue", Play.Text("Text"));
		// Weapon3 lies past the two unlocked weapons. The last click leaves weapon 2 selected and
		// hides weapon 1's effect.
		Play.Do("click Weapon3", "click Weapon2", "click Weapon1", "click Weapon2");
		Assert.Equal(2, WeaponSelection.SelectedWeapon);
		Assert.False(selection.AllWeapons[0].SelectedEffect.activeSelf);
		WeaponSelection.SelectedCastle = 0;
		Play.Do("click gotoLevel");
		Assert.Equal("Must select one Castle to continue", Play.Text("Text"));

		Play.Do("click Castle2", "click gotoLevel", "wait 0.04");
		Assert.Equal("Theme1", Engine.SceneName);
		// The saved loadout reads weapon 2, castle 2 and spells 1, 0 and 2. In Theme1, element 1
		// of both the Weapons and Themes arrays is active and element 0 is not.
		Assert.Equal(new[] { 2, 2, 1, 0, 2 }, new[] { "SelectedWeapon", "SelectedCastle", "Spell1", "Spell2", "Spell3" }.Select(PlayerPrefs.GetInt).ToArray());
		GameManager game = Play.Find<GameManager>();
		Assert.True(game.Weapons[1].activeSelf && game.Themes[1].activeSelf);
		Assert.False(game.Weapons[0].activeSelf || game.Themes[0].activeSelf);
	}

	[Fact]
	public void LoadoutGoesBackToTheUpgradePage () {
		Play.Start("WeaponSelection", ("SpellsUnlocked", 4));
		Play.Do("key Escape");
		Assert.Equal("UpgradePage", Engine.SceneName);
		Play.Start("WeaponSelection", ("SpellsUnlocked", 4));
		Play.Do("click GotoUpgarde");
		Assert.Equal("UpgradePage", Engine.SceneName);
	}
}
