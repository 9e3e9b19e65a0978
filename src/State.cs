using System.Collections.Generic;

namespace game_core
{
	//a state of the game flow, with the transitions that lead out of it
	public abstract class State<TTransition, TStateID>
	{
		private readonly Dictionary<TTransition, TStateID> _transitions = new Dictionary<TTransition, TStateID>();
		protected TStateID stateID;

		public TStateID ID
		{
			get { return stateID; }
		}

		public void AddTransition(TTransition transition, TStateID id)
		{
			_transitions[transition] = id;
		}

		public TStateID GetOutputState(TTransition transition)
		{
			return _transitions[transition];
		}

		public abstract void Reason();

		public abstract void Act();

		public virtual void DoBeforeEntering() { }

		public virtual void DoBeforeLeaving() { }
	}
}
