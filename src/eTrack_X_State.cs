/*
 * Left is 1 and Right -1, with Center 0 as the default.
 */
using System;

	[Serializable]
	public enum eTrack_X_State
	{
		Left = 1,
		Center = 0,
		Right = -1
	}
