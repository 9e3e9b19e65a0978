/*
 * Keeps the game-flow states in a list and makes the first one added current. PerformTransition
 * gets the target ID from the current state's table, calls that state's leave hook, switches to
 * the first state with that ID and then calls the new state's enter hook.
 */
using System.Collections.Generic;

namespace game_core
{
	//holds the states and starts in the first one added
	public class StateMachine<TTransition, TStateID>
	{
		private readonly List<State<TTransition, TStateID>> _states = new List<State<TTransition, TStateID>>();

		public State<TTransition, TStateID> CurrentState { get; private set; }

		public void AddState(State<TTransition, TStateID> state)
		{
			_states.Add(state);
			if (CurrentState == null)
				CurrentState = state;
		}

		public void PerformTransition(TTransition transition)
		{
			TStateID id = CurrentState.GetOutputState(transition);
			CurrentState.DoBeforeLeaving();
			CurrentState = _states.Find(s => s.ID.Equals(id));
			CurrentState.DoBeforeEntering();
		}
	}
}
