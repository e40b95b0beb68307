	/// <summary>
	/// Starts at 1, so Unreceived is 1, Unfinished 2 and Received 3. eTaskStatus uses the same
	/// names as 0 to 2, so never convert between them by number.
	/// </summary>
	public enum eAchvStatus
	{
		Unreceived = 1,

		Unfinished,

		Received
	}
