
/// <summary>
/// One value per monster class.
/// </summary>
public enum EnemyType {
	Orc,
	Crawler,
	Wizard,
	OrgeHitter,
	Griffon,
	Dragon,
	Curer
}
