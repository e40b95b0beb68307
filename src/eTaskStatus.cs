	/// <summary>
	/// BeforeStart is 3, the highest value, so numeric comparisons do not place it before the other
	/// states.
	/// </summary>
	public enum eTaskStatus
	{
		Unreceived = 0,

		Unfinished,

		Received,

		BeforeStart
		
	}
