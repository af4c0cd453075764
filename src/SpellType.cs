
/// <summary>
/// The eight spells, in the order of GameManager.SpellPrefabs and WeaponSelection.AllSpells.
/// </summary>
public enum SpellType {
	Spell1,
	Spell2,
	Spell3,
	Spell4,
	Spell5,
	Spell6,
	Spell7,
	Spell8
}
