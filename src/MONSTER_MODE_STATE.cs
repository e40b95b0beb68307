/// <summary>
/// Monster mode states, from running to a win or a loss; Running is 0.
/// </summary>
public enum MONSTER_MODE_STATE
{
	Running		     = 0    ,
	Fighting		 = 1    ,
	Winning		     = 2    ,
	Losing		     = 3    ,
}
