/// <summary>
/// Collects compile-time string constants used as character animation callback identifiers. Each
/// constant equals its own field name, so callers compare against these fields instead of repeating
/// the literals.
/// </summary>
public struct CHARACTER_ANIMATION_CALLBACK
{
	public const string AnimationCallBack   = "AnimationCallBack"    		;
	
	public const string FightFinish	        = "FightFinish"               	;
	public const string HammerFinish	    = "HammerFinish"              	;
	public const string FireHammer	        = "FireHammer"                	;
	public const string HammerCheerFinish	= "HammerCheerFinish"         	;
	
	/// <summary>
	/// The show and hide signals for the energy ball come as a pair.
	/// </summary>
	public const string ShowEnergyBall	    = "ShowEnergyBall"            	;
	public const string HideEnergyBall	    = "HideEnergyBall"            	;
	
	public const string Idle01Finish	    = "Idle01Finish"              	;
	public const string Idle02Finish        = "Idle02Finish"        		;

}
