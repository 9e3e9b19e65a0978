/*
 * Game-over state of the parking state machine: it looks up GameBehaviour on the given object, and
 * entering the state calls gameIsOver.
 */
using UnityEngine;
using game_core;

//game over
public class GameOver : game_core.State<ParkingTransition, ParkingStateID>
{
	protected GameBehaviour gBehaviour;
	
	public GameOver(GameObject gc)
	{
		gBehaviour = gc.GetComponent<GameBehaviour>();
		stateID = ParkingStateID.gameOver;
	}

	public override void Reason ()
	{
	
	}
	
	public override void Act ()
	{
		
	}
	
	public override void DoBeforeEntering ()
	{
		gBehaviour.gameIsOver ();
	}
}
