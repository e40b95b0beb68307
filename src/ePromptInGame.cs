/// <summary>
/// Values run 1 to 7 without 4; no member is 0, so the default is unnamed.
/// </summary>
public enum ePromptInGame
	{
		Finish_Daily_Task = 1,
		New_High_Score = 2,
		Collect_Letter = 3,
		Collect_Box = 5,
		Collect_GamingItem = 6,
		Get_Target_Reward = 7
	}
