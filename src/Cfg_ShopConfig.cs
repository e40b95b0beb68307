using System;
using ProtoBuf;
using UnityEngine;

/// <summary>
/// A shop row. BuyCurrencyType and BuyCurrencyValue give the price; an RMB price is paid
/// through the product whose ID is CostId, and the goods are that product's reward.
/// bRepeat lets a pack be bought again after AlreadyBuyGiftBagIDList holds it.
/// </summary>
[ProtoContract]
public class Cfg_ShopConfig
{
	int _ID;
	[ProtoMember(2)]
	public System.String ShopName;
	[ProtoMember(3)]
	public SHOP_TYPE ShopType;
	[ProtoMember(4)]
	public CurrencyType BuyCurrencyType;
	int _BuyCurrencyValue;
	int _CostId;
	[ProtoMember(7)]
	public System.String IconName;
	[ProtoMember(8)]
	public System.String ShopDescrption;
	[ProtoMember(9)]
	public System.Boolean bRepeat;
	[ProtoMember(1)]
	public System.Int32 ID{get{return DrarolixTools.DesValue(_ID);}set{_ID=DrarolixTools.EnValue(value);}}
	[ProtoMember(5)]
	public System.Int32 BuyCurrencyValue{get{return DrarolixTools.DesValue(_BuyCurrencyValue);}set{_BuyCurrencyValue=DrarolixTools.EnValue(value);}}
	[ProtoMember(6)]
	public System.Int32 CostId{get{return DrarolixTools.DesValue(_CostId);}set{_CostId=DrarolixTools.EnValue(value);}}

	/// <summary>
	/// Returns null when no row has this id.
	/// </summary>
	public static Cfg_ShopConfig GetShopConfigById(int id)
	{
		Cfg_ShopConfig config = null;
		ConfigData.Instance.ShopConfigDic.TryGetValue(id, out config);
		return config;
	}
}
