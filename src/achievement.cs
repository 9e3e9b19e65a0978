using UnityEngine;

namespace achievement_system
{
	//unlocked, for good, once its filter is reached
	public class achievement : MonoBehaviour
	{
		public amountReachedFilter filter;

		public bool unlocked { get; private set; }

		void Update()
		{
			if (filter.reached)
				unlocked = true;
		}
	}
}
