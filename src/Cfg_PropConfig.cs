using System;
using ProtoBuf;
using UnityEngine;

/// <summary>
/// An in-run prop (magnet, flight, multiplier...). CharaacterPropIndex is the index of the
/// character level that lengthens it, 0 for props no character upgrades; UpgradeCostItem is the
/// item id spent on each upgrade.
/// </summary>
[ProtoContract]
public class Cfg_PropConfig
{
	int _ID;
	[ProtoMember(2)]
	public System.String PropName;
	[ProtoMember(3)]
	public PROP_TYPE PropType;
	[ProtoMember(4)]
	public System.String PropIcon;
	float _PropLastTime;
	int _CharaacterPropIndex;
	int _UpgradeCostItem;
	[ProtoMember(8)]
	public CurrencyType BuyCurrencyType;
	int _BuyCurrencyValue;
	[ProtoMember(1)]
	public System.Int32 ID{get{return DrarolixTools.DesValue(_ID);}set{_ID=DrarolixTools.EnValue(value);}}
	[ProtoMember(5)]
	public System.Single PropLastTime{get{return DrarolixTools.DesValue(_PropLastTime);}set{_PropLastTime=DrarolixTools.EnValue(value);}}
	[ProtoMember(6)]
	public System.Int32 CharaacterPropIndex{get{return DrarolixTools.DesValue(_CharaacterPropIndex);}set{_CharaacterPropIndex=DrarolixTools.EnValue(value);}}
	[ProtoMember(7)]
	public System.Int32 UpgradeCostItem{get{return DrarolixTools.DesValue(_UpgradeCostItem);}set{_UpgradeCostItem=DrarolixTools.EnValue(value);}}
	[ProtoMember(9)]
	public System.Int32 BuyCurrencyValue{get{return DrarolixTools.DesValue(_BuyCurrencyValue);}set{_BuyCurrencyValue=DrarolixTools.EnValue(value);}}
}
