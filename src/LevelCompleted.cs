/*
 * State after a level is completed: Act and the enter and exit hooks forward to GameBehaviour, and
 * Reason moves to game over once GameBehaviour sets levelCompletedEnd.
 */
using UnityEngine;
using game_core;

//level completed
public class LevelCompleted : game_core.State<ParkingTransition, ParkingStateID>
{
	protected GameBehaviour gBehaviour;
	
	public LevelCompleted(GameObject gc)
	{
		gBehaviour = gc.GetComponent<GameBehaviour>();
		stateID = ParkingStateID.levelCompleted;
	}

	public override void Reason ()
	{
		// Until this flag is set, the state stays active and Act keeps running each tick.
		if (gBehaviour.levelCompletedEnd){
			gBehaviour.SetTransition (ParkingTransition.gameOver);
		}
		
	}
	
	public override void Act (){
		gBehaviour.gameLevelIsCompleted();
	}
	
	public override void DoBeforeEntering ()	{
		
		gBehaviour.gameLevelIsCompletedEnter();
	}
	
	public override void DoBeforeLeaving ()
	{
		gBehaviour.gameLevelIsCompletedExit();
	}
}
