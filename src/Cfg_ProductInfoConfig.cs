using System;
using ProtoBuf;
using UnityEngine;

/// <summary>
/// A paid product: ProductID is the store's id, CostPrice the price in yuan, RewardId the
/// reward row granted on payment. ThirdPayment marks products paid outside the operator.
/// </summary>
[ProtoContract]
public class Cfg_ProductInfoConfig
{
	int _ID;
	[ProtoMember(2)]
	public System.String ProductID;
	[ProtoMember(3)]
	public System.String ProductName;
	float _CostPrice;
	int _RewardId;
	[ProtoMember(6)]
	public System.Boolean ThirdPayment;
	[ProtoMember(1)]
	public System.Int32 ID{get{return DrarolixTools.DesValue(_ID);}set{_ID=DrarolixTools.EnValue(value);}}
	[ProtoMember(4)]
	public System.Single CostPrice{get{return DrarolixTools.DesValue(_CostPrice);}set{_CostPrice=DrarolixTools.EnValue(value);}}
	[ProtoMember(5)]
	public System.Int32 RewardId{get{return DrarolixTools.DesValue(_RewardId);}set{_RewardId=DrarolixTools.EnValue(value);}}

	/// <summary>
	/// Returns null when no row has this id.
	/// </summary>
	public static Cfg_ProductInfoConfig GetProductInfoById(int id)
	{
		Cfg_ProductInfoConfig config = null;
		ConfigData.Instance.ProductInfoConfigDic.TryGetValue(id, out config);
		return config;
	}
}
