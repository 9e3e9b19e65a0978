/*
 * Loading state: each tick Act calls gameIsLoading, and Reason requests the startGame transition
 * once GameBehaviour reports startLoadEnd.
 */
using UnityEngine;
using game_core;

//game load
public class LoadGame : game_core.State<ParkingTransition, ParkingStateID>
{
	protected GameBehaviour gBehaviour;
	
	public LoadGame(GameObject gc)
	{
		gBehaviour = gc.GetComponent<GameBehaviour>();
		stateID = ParkingStateID.loadGame;
	}

	public override void Reason ()
	{
		if (gBehaviour.startLoadEnd)
			gBehaviour.SetTransition (ParkingTransition.startGame);
	}
	
	public override void Act ()
	{
		gBehaviour.gameIsLoading();
	}
}
