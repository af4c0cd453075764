
/// <summary>
/// The state of a level: playing, paused, or finished (completed or lost).
/// </summary>
public enum GameState {
	Active,
	Paused,
	Complete
}
