namespace AnimationOrTween 
{
	/// <summary>
	/// Can be used to animate things in both directions.
	/// </summary>

	public enum Direction
	{
		/// <summary>
		/// Forward and Reverse are 1 and -1, so negating one gives the other.
		/// </summary>
		Reverse = -1,
		Toggle = 0,
		Forward = 1,
	}

	/// <summary>
	/// What this tween will do if the target object is disabled when the tweening should happen.
	/// </summary>

	public enum EnableCondition
	{
		DoNothing,
		EnableThenPlay,
		IgnoreDisabledState,
	}

	/// <summary>
	/// What this tween will do after the tweening is complete.
	/// </summary>

	public enum DisableCondition
	{
		/// <summary>
		/// Values mirror Direction: -1 for reverse, 1 for forward.
		/// </summary>
		DisableAfterReverse = -1,
		DoNotDisable = 0,
		DisableAfterForward = 1,
	}
}
