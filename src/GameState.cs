/// <summary>
/// The phases of a round: being played, paused, or over.
/// </summary>
public enum GameState {
	InGame,
	Pause,
	GameOver
}
