
/// <summary>
/// What an Upgrader popup raises; the first three are WeaponPannel's Spec 0, 1 and 2.
/// </summary>
public enum WeaponSpecs {
	Damage,
	AttackRate,
	SpecialPower,
	CastleHealth,
	SpellStrength,
	ManaLevel
}
