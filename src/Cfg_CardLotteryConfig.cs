/*
 * Holds one lottery row for protobuf-net: a price type string with a converted integer value, plus
 * LIntArr lists of prize count weights, ids, nums and weights. ID and LotteryPriceValue go through
 * DrarolixTools.EnValue on set and DesValue on get.
 */
using System;
using ProtoBuf;
using UnityEngine;

[ProtoContract]
public class Cfg_CardLotteryConfig
{
	int _ID;
	[ProtoMember(2)]
	public System.String Name;
	[ProtoMember(3)]
	public System.String LotteryPriceType;
	int _LotteryPriceValue;
	[ProtoMember(5)]
	public LIntArr PrizeNumWeights;
	[ProtoMember(6)]
	public LIntArr PrizeIds;
	[ProtoMember(7)]
	public LIntArr PrizeNums;
	[ProtoMember(8)]
	public LIntArr PrizeWeights;
	[ProtoMember(1)]
	public System.Int32 ID{get{return DrarolixTools.DesValue(_ID);}set{_ID=DrarolixTools.EnValue(value);}}
	[ProtoMember(4)]
	public System.Int32 LotteryPriceValue{get{return DrarolixTools.DesValue(_LotteryPriceValue);}set{_LotteryPriceValue=DrarolixTools.EnValue(value);}}
}
