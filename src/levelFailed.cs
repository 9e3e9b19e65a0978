/*
 * Level-failed state: entering calls gameLevelIsFailedEnter, and each tick Act calls
 * gameLevelIsFailed. Reason moves to game over once GameBehaviour sets gameOver.
 */
using UnityEngine;
using game_core;

public class levelFailed : game_core.State<ParkingTransition, ParkingStateID>
{
	protected GameBehaviour gBehaviour;
	
	public levelFailed(GameObject gc)
	{
		gBehaviour = gc.GetComponent<GameBehaviour>();
		stateID = ParkingStateID.levelFailed;
	}

	public override void Reason ()
	{
		//condiçao de falha na fase
		if(gBehaviour.gameOver)
			gBehaviour.SetTransition (ParkingTransition.gameOver);
	}

	public override void Act ()
	{
		gBehaviour.gameLevelIsFailed();
	}
	
	public override void DoBeforeEntering ()
	{
		gBehaviour.gameLevelIsFailedEnter();
	}
}
