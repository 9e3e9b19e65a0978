/// <summary>
/// Transitions and state IDs that GameBehaviour wires into its state machine.
/// </summary>
public enum ParkingTransition
{
	startGame,
	game,
	levelFailed,
	levelCompleted,
	gameOver
}

public enum ParkingStateID
{
	loadGame,
	startGame,
	game,
	levelCompleted,
	levelFailed,
	gameOver
}
