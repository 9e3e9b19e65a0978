/*
 * Start state between loading and play: its hooks forward to GameBehaviour's starting methods, and
 * Reason moves on to the game state when startLoadEnd is set.
 */
using UnityEngine;
using game_core;

//start game machanic
public class StartGame : game_core.State<ParkingTransition, ParkingStateID>
{
	protected GameBehaviour gBehaviour;
	
	public StartGame(GameObject gc)
	{
		gBehaviour = gc.GetComponent<GameBehaviour>();
		stateID = ParkingStateID.startGame;
	}

	public override void Reason ()
	{
		// This is the same flag the loading state tests, so how long this state lasts depends on
		// GameBehaviour changing it.
		if (gBehaviour.startLoadEnd)
			gBehaviour.SetTransition (ParkingTransition.game);
	}
	
	public override void Act ()
	{
		gBehaviour.gameIsStarting();
	}
	
	public override void DoBeforeEntering ()
	{
		gBehaviour.gameIsStartingEnter();
	}
	
	public override void DoBeforeLeaving ()
	{
		gBehaviour.gameIsStartingExit();
	}
}
