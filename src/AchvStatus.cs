	/// <summary>
	/// Starts at 1, so NotReceived is 1, NotDone 2 and Received 3. TASK_STATUS numbers the same
	/// states from 0, so never convert between them by number.
	/// </summary>
	public enum AchvStatus
	{
		NotReceived = 1,

		NotDone,

		Received
	}
