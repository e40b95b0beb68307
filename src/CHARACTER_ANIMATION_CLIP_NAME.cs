/// <summary>
/// Character animation clip names as constants, each equal to its field name, so clip-name strings
/// live in one place.
/// </summary>
public struct CHARACTER_ANIMATION_CLIP_NAME
{
	public const string Idle02	          = "Idle02"       			;
	public const string Idle01	          = "Idle01"       			;
	
	public const string Hammering_Cheer	  = "Hammering_Cheer"		;
	public const string Hammering 		  = "Hammering"    			;
	public const string Fight_01	      = "Fight_01"            	;
}
