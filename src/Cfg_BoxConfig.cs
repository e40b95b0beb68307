/*
 * Holds one box row for protobuf-net: a purchase price given as currency type plus amount, an
 * opening time, a prize id list and a skip price. ID and the three integers go through
 * DrarolixTools.EnValue on set and DesValue on get.
 */
using System;
using ProtoBuf;
using UnityEngine;

[ProtoContract]
public class Cfg_BoxConfig
{
	int _ID;
	[ProtoMember(2)]
	public System.String Name;
	[ProtoMember(3)]
	public BOX_TYPE BoxType;
	[ProtoMember(4)]
	public CurrencyType BuyCurrencyType;
	int _BuyCurrencyValue;
	int _OpenNeedTime;
	[ProtoMember(7)]
	public LIntArr PrizeId;
	[ProtoMember(8)]
	public CurrencyType SkipCurrencyType;
	int _SkipCurrencyValue;
	[ProtoMember(1)]
	public System.Int32 ID{get{return DrarolixTools.DesValue(_ID);}set{_ID=DrarolixTools.EnValue(value);}}
	[ProtoMember(5)]
	public System.Int32 BuyCurrencyValue{get{return DrarolixTools.DesValue(_BuyCurrencyValue);}set{_BuyCurrencyValue=DrarolixTools.EnValue(value);}}
	[ProtoMember(6)]
	public System.Int32 OpenNeedTime{get{return DrarolixTools.DesValue(_OpenNeedTime);}set{_OpenNeedTime=DrarolixTools.EnValue(value);}}
	[ProtoMember(9)]
	public System.Int32 SkipCurrencyValue{get{return DrarolixTools.DesValue(_SkipCurrencyValue);}set{_SkipCurrencyValue=DrarolixTools.EnValue(value);}}
}
