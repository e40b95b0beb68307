	/// <summary>
	/// None is 0, meaning no page jump by default.
	/// </summary>
	public enum ePageSkipType
	{
		None = 0,

		StartGame,

		BoxPage,

		BuildingPage,

		CharacterPage,

		PetPage
	}
