
/// <summary>
/// What an upgrade is paid with, in the order of Upgrader.CurrencyIcon.
/// </summary>
public enum Currency {
	Coins,
	Gems
}
