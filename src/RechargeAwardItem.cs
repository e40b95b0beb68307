/// <summary>
/// One element of a RechargeAwardConfig reward array, filled from the server's JSON.
/// </summary>
public class RechargeAwardItem : IBaseDataObject
{
	/// <summary>
	/// 物品ID
	/// </summary>
	public int rewardId
	{
		set;
		get;
	}

	/// <summary>
	/// 领取数目
	/// </summary>
	public int rewardNum
	{
		set;
		get;
	}

	/// <summary>
	/// 奖励类型
	/// </summary>
	public int rewardType
	{
		set;
		get;
	}
}
