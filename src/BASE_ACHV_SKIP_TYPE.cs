	/// <summary>
	/// NONE is 0, meaning no page jump by default.
	/// </summary>
	public enum BASE_ACHV_SKIP_TYPE
	{
		NONE = 0,

		PET_FARMING,

		RECHARGE,

		FORTRESS_UPGRADE,

		ADD_NEW_HERO,

		GET_PET
	}
