	/// <summary>
	/// LOCK is 3, the highest value, so numeric comparisons do not place it before the other
	/// states.
	/// </summary>
	public enum TASK_STATUS
	{
		CAN_RECEIVE = 0,	//可领取

		UNDERWAY,			//进行中

		BLOCK,				//已领取

		LOCK				//锁定状态
		
	}
