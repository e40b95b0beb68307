/*
 * One recharge award record read from server data: order and product IDs, ctime, a claim status
 * and an untyped reward list. TypeForName maps the "reward" field to RechargeAwardItem.
 * OnLoadedFinish then copies the reward entries into the typed RewardList.
 */
using System.Collections;
using System;

public class RechargeAwardConfig : IBaseDataObject
{
	/// <summary>
	/// 订单编号
	/// </summary>
	public string orderId
	{
		set;get;
	}

	/// <summary>
	/// 产品编号
	/// </summary>
	public int productId
	{
		set;get;
	}

	public long ctime
	{
		set;get;
	}

	/// <summary>
	/// 领取状态
	/// </summary>
	public int status
	{
		set;get;
	}

	/// <summary>
	/// 符合条件提供的礼品(部分或全部)
	/// </summary>
	public ArrayList reward
	{
		set;get;
	}


	public RechargeAwardItem[] RewardList
	{
		set;
		get;
	}

    public override Type TypeForName(string name)
    {
        if (name.Equals("reward"))
        {
            return typeof(RechargeAwardItem);
        }
        return base.TypeForName(name);
    }

    public override void OnLoadedFinish()
    {
        base.OnLoadedFinish();
        // The array length equals reward.Count, and the as cast leaves a null slot for any entry
        // that is not a RechargeAwardItem.
        RewardList = new RechargeAwardItem[reward.Count];
        for (int i = 0; i < reward.Count; ++ i)
        {
            RewardList[i] = reward[i] as RechargeAwardItem;
        }
    }
}
