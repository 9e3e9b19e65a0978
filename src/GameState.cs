/*
 * Play state of the parking state machine. Each tick, Reason checks GameBehaviour's flags and asks
 * for a transition, while Act and the enter and exit hooks pass through to GameBehaviour's running
 * methods.
 */
using UnityEngine;
using game_core;

//game_play loop
public class GameState : game_core.State<ParkingTransition, ParkingStateID>
{
	protected GameBehaviour gBehaviour;
	
	public GameState(GameObject gc)
	{
		gBehaviour = gc.GetComponent<GameBehaviour>();
		stateID = ParkingStateID.game;
	}

	public override void Reason ()
	{
		//condiçoes de termino de fase
		//fase falhou
		if (gBehaviour.levelFailed)
		{
			// Failure is tested first, so a level with both flags set counts as failed; the return
			// keeps a second transition from being requested.
			gBehaviour.SetTransition(ParkingTransition.levelFailed);
			return;
		}
		//fase completada
		if (gBehaviour.levelCompleted)
		{
			gBehaviour.SetTransition(ParkingTransition.levelCompleted);
			return;
		}
	}
	
	public override void Act ()
	{
		gBehaviour.gameIsRunning();
	}
	
	public override void DoBeforeEntering ()
	{
		gBehaviour.gameIsRunningEnter();
	}
	
	public override void DoBeforeLeaving ()
	{
		gBehaviour.gameIsRunningExit();
	}
}
