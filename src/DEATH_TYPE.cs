/// <summary>
/// Ways a run ends. None is 5, not 0, so the default value is DeathBounce.
/// </summary>
public enum DEATH_TYPE
{
	DeathBounce       = 0    ,
	DeathStumble      = 1    ,
	DeathMovingTrain  = 2    ,
	DieByBossHit      = 3    ,
	PvpTimeout        = 4    ,
	None              = 5    ,
}
