/*
 * Builds the loadout scene under one WeaponSelection root: a hidden message panel with its text
 * and close button, two navigation buttons, three weapon cards, three castle cards and eight spell
 * cards. Each card gets an inactive selected-effect panel, an inactive lock panel and a button
 * that calls the card's onClick. The cards set their own lock state when they wake.
 */
using UnityEngine;

/// <summary>
/// The loadout: three weapons, three castles and eight spells, the message box and the buttons.
/// </summary>
public static class SelectionScene {

	public static void Build () {
		GameObject root = SceneKit.New("WeaponSelection");
		WeaponSelection selection = root.AddComponent<WeaponSelection>();
		selection.msg = SceneKit.Panel("Message", root);
		SceneKit.Label("Text", selection.msg);
		SceneKit.Button("CloseMsg", selection.msg, selection.CloseMsg);
		SceneKit.Button("gotoLevel", root, selection.gotoLevel);
		SceneKit.Button("GotoUpgarde", root, selection.GotoUpgarde);

		selection.AllWeapons = new SelectableWeapon[3];
		selection.AllCastles = new SelectableCastle[3];
		// i runs 1 to 3 so WeaponNum and CastleNum are 1-based, as the WeaponsUnlocked and
		// CastlesUnlocked comparisons expect, while the arrays use i - 1.
		for (int i = 1; i <= 3; i++) {
			GameObject go = SceneKit.New("Weapon" + i, root);
			SelectableWeapon weapon = selection.AllWeapons[i - 1] = go.AddComponent<SelectableWeapon>();
			weapon.WeaponNum = i;
			weapon.SelectedEffect = SceneKit.Panel("Weapon" + i + "Selected", go);
			weapon.Lock = SceneKit.Panel("Weapon" + i + "Lock", go);
			SceneKit.Button(go, weapon.onClick);

			go = SceneKit.New("Castle" + i, root);
			SelectableCastle castle = selection.AllCastles[i - 1] = go.AddComponent<SelectableCastle>();
			castle.CastleNum = i;
			castle.SelectedEffect = SceneKit.Panel("Castle" + i + "Selected", go);
			castle.Lock = SceneKit.Panel("Castle" + i + "Lock", go);
			SceneKit.Button(go, castle.onClick);
		}

		selection.AllSpells = new SelectableSpell[8];
		for (int i = 1; i <= 8; i++) {
			GameObject go = SceneKit.New("Spell" + i, root);
			SelectableSpell spell = selection.AllSpells[i - 1] = go.AddComponent<SelectableSpell>();
			// SpellType starts at 0, so card Spell1 gets SpellType.Spell1.
			spell.Type = (SpellType)(i - 1);
			spell.SelectedEffect = SceneKit.Panel("Spell" + i + "Selected", go);
			spell.Lock = SceneKit.Panel("Spell" + i + "Lock", go);
			SceneKit.Button(go, spell.onClick);
		}
	}
}
