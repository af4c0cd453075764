/*
 * Builds the upgrade page under one root: player labels, tab sprites, four tab buttons, navigation
 * buttons, a store popup, six shared upgrade popups, then the weapon, castle, spell and mana
 * panels with their cards. The popups come before the panels so each card can be given the popup
 * it opens. Each kind of card shares one popup; the card hands itself to the popup's Upgrader
 * before it updates the values. Popup gives each Upgrader its spec, currency, store link, labels,
 * icons and buttons.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The upgrade page under one root: the four panels with their cards, the shared upgrade popups and
/// the store popup.
/// </summary>
public static class UpgradeScene {

	public static void Build () {
		GameObject root = SceneKit.New("UpgradePage");
		UpgradePage page = root.AddComponent<UpgradePage>();
		page.PlayerName = SceneKit.Label("PlayerName", root);
		page.TotalCoinsText = SceneKit.Label("Coins", root);
		page.TotalGemsText = SceneKit.Label("Gems", root);
		page.levelText = SceneKit.Label("Level", root);
		page.SkillText = SceneKit.Label("Skill", root);
		page.MenuSymbol = SceneKit.Sprites("MenuSymbol", 4);
		page.MenuSymbolImg = SceneKit.New("MenuSymbol", root).AddComponent<Image>();
		page.WeaponBtnSprite = SceneKit.Sprites("WeaponTab", 2);
		page.CastleBtnSprite = SceneKit.Sprites("CastleTab", 2);
		page.SpellBtnSprite = SceneKit.Sprites("SpellTab", 2);
		page.ManaBtnSPrite = SceneKit.Sprites("ManaTab", 2);
		// .image keeps the Image that SceneKit.Button added, so the page can swap tab sprites on
		// it.
		page.WeaponBtn = SceneKit.Button("ShowPanel1", root, () => page.ShowPanel(1)).image;
		page.CastleBtn = SceneKit.Button("ShowPanel2", root, () => page.ShowPanel(2)).image;
		page.SpellBtn = SceneKit.Button("ShowPanel3", root, () => page.ShowPanel(3)).image;
		page.ManaBtn = SceneKit.Button("ShowPanel4", root, () => page.ShowPanel(4)).image;
		SceneKit.Button("LoadWeaponSelection", root, page.LoadWeaponSelection);
		SceneKit.Button("LoadLevelSelection", root, page.LoadLevelSelection);

		GameObject store = SceneKit.Panel("StorePopup", root);
		// This close button only hides the store.
		SceneKit.Button("CloseStore", store, () => store.SetActive(false));
		GameObject damage = Popup("Damage", root, WeaponSpecs.Damage, Currency.Coins, store);
		GameObject attack = Popup("Attack", root, WeaponSpecs.AttackRate, Currency.Coins, store);
		// Special is the one spec paid in gems; the other five use coins.
		GameObject special = Popup("Special", root, WeaponSpecs.SpecialPower, Currency.Gems, store);
		GameObject health = Popup("Health", root, WeaponSpecs.CastleHealth, Currency.Coins, store);
		GameObject strength = Popup("Strength", root, WeaponSpecs.SpellStrength, Currency.Coins, store);
		GameObject mana = Popup("Mana", root, WeaponSpecs.ManaLevel, Currency.Coins, store);

		// Only the weapons panel starts shown; the other three panels start hidden.
		page.WeaponsPanel = SceneKit.Panel("WeaponsPanel", root, true);
		for (int i = 1; i <= 3; i++) {
			GameObject card = SceneKit.New("Weapon" + i, page.WeaponsPanel);
			WeaponPannel weapon = card.AddComponent<WeaponPannel>();
			weapon.WeaponNum = i;
			weapon.DamageUpgrade = damage;
			weapon.AttackUpgrade = attack;
			weapon.SpeciaUpgrade = special;
			// Special power is paid in gems.
			weapon.SpecialCosts = new[] { 10, 20, 30, 50, 80 };
			// Lock panels start shown, unlike the default of Panel.
			weapon.Lock = SceneKit.Panel("Weapon" + i + "Lock", card, true);
			string[] specs = { "Damage", "Attack", "Special" };
			for (int spec = 0; spec < 3; spec++) {
				// chosen copies spec for this pass. A for loop has one shared spec variable, so
				// lambdas capturing it would all see 3 once the loop ends.
				int chosen = spec;
				GameObject button = SceneKit.New("Weapon" + i + specs[spec], card);
				WeaponUpgrade log = button.AddComponent<WeaponUpgrade>();
				// A click opens the popup for this spec, then runs UpgradeWeapon with the same
				// index, then ButtonEffect's click.
				SceneKit.Button(button, () => weapon.ShowUpgradePopu(chosen), () => log.UpgradeWeapon(chosen));
			}
			weapon.DamageLevelText = SceneKit.Label("Weapon" + i + "DamageLevel", card);
			weapon.AttackLevelText = SceneKit.Label("Weapon" + i + "AttackLevel", card);
			weapon.SpecialLevelText = SceneKit.Label("Weapon" + i + "SpecialLevel", card);
		}

		page.CastlePanel = SceneKit.Panel("CastlePanel", root);
		for (int i = 1; i <= 3; i++) {
			GameObject card = SceneKit.New("Castle" + i, page.CastlePanel);
			CastlePanel castle = card.AddComponent<CastlePanel>();
			castle.CastleNum = i;
			castle.HealthUpgrade = health;
			castle.Lock = SceneKit.Panel("Castle" + i + "Lock", card, true);
			castle.HealthText = SceneKit.Label("Castle" + i + "HealthLevel", card);
			SceneKit.Button("Castle" + i + "Health", card, castle.ShowUpgradePopu);
		}

		page.SpellsPanel = SceneKit.Panel("SpellsPanel", root);
		// SpellNum runs 1 to 8; SpellPanel unlocks a card once the saved SpellsUnlocked count
		// reaches it.
		for (int i = 1; i <= 8; i++) {
			GameObject card = SceneKit.New("Spell" + i, page.SpellsPanel);
			SpellPanel spell = card.AddComponent<SpellPanel>();
			spell.SpellNum = i;
			spell.StrenghtUpgrade = strength;
			spell.Lock = SceneKit.Panel("Spell" + i + "Lock", card, true);
			spell.StrenghtText = SceneKit.Label("Spell" + i + "StrengthLevel", card);
			SceneKit.Button("Spell" + i + "Strength", card, spell.ShowUpgradePopu);
		}

		page.ManaPanel = SceneKit.Panel("ManaPanel", root);
		// A single mana card; ManaPanel's default ManalNum of 1 makes it read ManaLevel1.
		ManaPanel manaCard = SceneKit.New("Mana1", page.ManaPanel).AddComponent<ManaPanel>();
		manaCard.ManaUpgrade = mana;
		manaCard.ManaText = SceneKit.Label("Mana1Level", manaCard.gameObject);
		SceneKit.Button("Mana1Upgrade", manaCard.gameObject, manaCard.ShowUpgradePopu);
	}

	// One shared popup: Upgrader with its texts, currency icons and buttons.
	static GameObject Popup (string name, GameObject root, WeaponSpecs spec, Currency currency, GameObject store) {
		GameObject popup = SceneKit.Panel(name + "Popup", root);
		Upgrader upgrader = popup.AddComponent<Upgrader>();
		upgrader.Spec = spec;
		upgrader.currency = currency;
		upgrader.StorePop = store;
		upgrader.Current = SceneKit.Label(name + "Current", popup);
		upgrader.NextTitle = SceneKit.Label(name + "NextTitle", popup);
		upgrader.Next = SceneKit.Label(name + "Next", popup);
		upgrader.Cost = SceneKit.Label(name + "Cost", popup);
		// Index 0 is the coin icon and 1 the gem icon, the order of Currency.
		upgrader.CurrencyIcon = new[] { SceneKit.Panel(name + "CoinIcon", popup), SceneKit.Panel(name + "GemIcon", popup) };
		upgrader.TitleIcon = SceneKit.New(name + "Icon", popup).AddComponent<Image>();
		// Eight sprites, from name + "Icon0" to name + "Icon7".
		upgrader.ALlIcons = SceneKit.Sprites(name + "Icon", 8);
		// The upgrade button is kept on the Upgrader; the close button is not kept anywhere.
		upgrader.UpgradeButton = SceneKit.Button(name + "UpgradeNow", popup, upgrader.UpgradeNow);
		SceneKit.Button(name + "Close", popup, upgrader.CloseUpdater);
		return popup;
	}
}
