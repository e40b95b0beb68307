	/// <summary>
	/// Idle is 0 and the default; Fly is 1.
	/// </summary>
	public enum ePetState
	{
		Idle = 0,
		Fly,
    }
