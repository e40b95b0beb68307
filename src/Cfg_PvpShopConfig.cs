using System;
using ProtoBuf;
using UnityEngine;

/// <summary>
/// A duel-shop row: Num of item ItemID for Cost in CostType (dragon coins, or RMB through
/// the product CostId).
/// </summary>
[ProtoContract]
public class Cfg_PvpShopConfig
{
	int _ID;
	[ProtoMember(2)]
	public System.String Name;
	int _ItemID;
	int _Num;
	[ProtoMember(5)]
	public System.String IconName;
	[ProtoMember(6)]
	public CurrencyType CostType;
	int _Cost;
	int _CostId;
	[ProtoMember(1)]
	public System.Int32 ID{get{return DrarolixTools.DesValue(_ID);}set{_ID=DrarolixTools.EnValue(value);}}
	[ProtoMember(3)]
	public System.Int32 ItemID{get{return DrarolixTools.DesValue(_ItemID);}set{_ItemID=DrarolixTools.EnValue(value);}}
	[ProtoMember(4)]
	public System.Int32 Num{get{return DrarolixTools.DesValue(_Num);}set{_Num=DrarolixTools.EnValue(value);}}
	[ProtoMember(7)]
	public System.Int32 Cost{get{return DrarolixTools.DesValue(_Cost);}set{_Cost=DrarolixTools.EnValue(value);}}
	[ProtoMember(8)]
	public System.Int32 CostId{get{return DrarolixTools.DesValue(_CostId);}set{_CostId=DrarolixTools.EnValue(value);}}
}
