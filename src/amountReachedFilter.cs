namespace achievement_system
{
	//reached when the counted value has come to the target
	public class amountReachedFilter
	{
		public float target;
		public float value;

		public bool reached
		{
			get { return value >= target; }
		}
	}
}
