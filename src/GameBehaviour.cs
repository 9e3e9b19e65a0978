/*
 * Runs the level's flow as a state machine built in Start: loading, starting, the game, then level
 * completed or failed, and from either of those to game over. Every Update asks the current state
 * to Reason, then to Act, and transitions come in through SetTransition. The public flags record
 * progress: the running handler copies the car's crash and the parking achievement into
 * levelFailed and levelCompleted, and the later handlers set levelCompletedEnd and gameOver or
 * print the outcome.
 */
using UnityEngine;
using game_core;
using achievement_system;

//controla o fluxo do jogo: carga, inicio, jogo, fase completada ou falhou, fim de jogo
public class GameBehaviour : MonoBehaviour
{
	public bool startLoadEnd;
	public bool levelFailed;
	public bool levelCompleted;
	public bool levelCompletedEnd;
	public bool gameOver;

	public carBehaviour playerCar;
	public achievement parkingAchievement;

	private StateMachine<ParkingTransition, ParkingStateID> _fsm;

	void Start()
	{
		// The load state is added first below, so the machine starts in it.
		var load = new LoadGame(gameObject);
		load.AddTransition(ParkingTransition.startGame, ParkingStateID.startGame);
		var start = new StartGame(gameObject);
		start.AddTransition(ParkingTransition.game, ParkingStateID.game);
		var game = new GameState(gameObject);
		game.AddTransition(ParkingTransition.levelFailed, ParkingStateID.levelFailed);
		game.AddTransition(ParkingTransition.levelCompleted, ParkingStateID.levelCompleted);
		var completed = new LevelCompleted(gameObject);
		completed.AddTransition(ParkingTransition.gameOver, ParkingStateID.gameOver);
		var failed = new levelFailed(gameObject);
		failed.AddTransition(ParkingTransition.gameOver, ParkingStateID.gameOver);

		_fsm = new StateMachine<ParkingTransition, ParkingStateID>();
		_fsm.AddState(load);
		_fsm.AddState(start);
		_fsm.AddState(game);
		_fsm.AddState(completed);
		_fsm.AddState(failed);
		_fsm.AddState(new GameOver(gameObject));
	}

	void Update()
	{
		// CurrentState is read again after Reason, so a transition made there has the new state
		// Act in the same frame.
		_fsm.CurrentState.Reason();
		_fsm.CurrentState.Act();
	}

	public void SetTransition(ParkingTransition transition)
	{
		// A transition that the current state was not given throws KeyNotFoundException from that
		// state's lookup.
		_fsm.PerformTransition(transition);
	}

	//the scene is all there is to load
	public void gameIsLoading()
	{
		startLoadEnd = true;
	}

	public void gameIsStarting() { }

	public void gameIsStartingEnter() { }

	public void gameIsStartingExit() { }

	public void gameIsRunning()
	{
		levelFailed = playerCar.isCrashed;
		levelCompleted = parkingAchievement.unlocked;
	}

	public void gameIsRunningEnter() { }

	public void gameIsRunningExit() { }

	public void gameLevelIsCompleted()
	{
		levelCompletedEnd = true;
	}

	public void gameLevelIsCompletedEnter()
	{
		print("level completed");
	}

	public void gameLevelIsCompletedExit() { }

	public void gameLevelIsFailed()
	{
		gameOver = true;
	}

	public void gameLevelIsFailedEnter()
	{
		print("level failed");
	}

	public void gameIsOver()
	{
		print("game over");
	}
}
