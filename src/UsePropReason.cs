	/// <summary>
	/// None is 0 and the default; the reasons run 1 to 4.
	/// </summary>
	public enum UsePropReason
	{
		None,
		PickProp,
		PetSkill,
		StartGameProp,
		ReviveProp
	}
