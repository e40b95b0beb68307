/*
 * Describes one achievement row for protobuf-net. The two strings and Addive are plain public
 * fields, while each integer is a tagged property whose private backing field stores
 * DrarolixTools.EnValue of the value and whose getter returns DrarolixTools.DesValue of it. Only
 * the properties carry ProtoMember tags, so serialization and deserialization both pass through
 * these conversions. Code should therefore read and write the properties, not the underscored
 * fields.
 */
using System;
using ProtoBuf;
using UnityEngine;

[ProtoContract]
public class Cfg_AchievementConfig
{
	/// <summary>
	/// Backing fields hold the converted form; reading one directly skips DesValue, so compare or
	/// display values only through the matching property.
	/// </summary>
	int _AchvID;
	int _GroupId;
	int _FrontId;
	int _BackId;
	[ProtoMember(5)]
	public System.String AchvTitle;
	[ProtoMember(6)]
	public System.String AchvName;
	int _AchvType;
	int _AchvValue;
	int _AchvRewardID;
	int _AchvItemId;
	int _AchvItemNum;
	/// <summary>
	/// Tags do not follow declaration order: fields 5, 6 and 12 sit among properties tagged 1 to
	/// 14, and the tag, not the position, is what the wire format uses.
	/// </summary>
	[ProtoMember(12)]
	public System.Boolean Addive;
	int _AchvSkipType;
	int _AchvStartValue;
	[ProtoMember(1)]
	public System.Int32 AchvID{get{return DrarolixTools.DesValue(_AchvID);}set{_AchvID=DrarolixTools.EnValue(value);}}
	[ProtoMember(2)]
	public System.Int32 GroupId{get{return DrarolixTools.DesValue(_GroupId);}set{_GroupId=DrarolixTools.EnValue(value);}}
	[ProtoMember(3)]
	public System.Int32 FrontId{get{return DrarolixTools.DesValue(_FrontId);}set{_FrontId=DrarolixTools.EnValue(value);}}
	[ProtoMember(4)]
	public System.Int32 BackId{get{return DrarolixTools.DesValue(_BackId);}set{_BackId=DrarolixTools.EnValue(value);}}
	[ProtoMember(7)]
	public System.Int32 AchvType{get{return DrarolixTools.DesValue(_AchvType);}set{_AchvType=DrarolixTools.EnValue(value);}}
	[ProtoMember(8)]
	public System.Int32 AchvValue{get{return DrarolixTools.DesValue(_AchvValue);}set{_AchvValue=DrarolixTools.EnValue(value);}}
	[ProtoMember(9)]
	public System.Int32 AchvRewardID{get{return DrarolixTools.DesValue(_AchvRewardID);}set{_AchvRewardID=DrarolixTools.EnValue(value);}}
	[ProtoMember(10)]
	public System.Int32 AchvItemId{get{return DrarolixTools.DesValue(_AchvItemId);}set{_AchvItemId=DrarolixTools.EnValue(value);}}
	[ProtoMember(11)]
	public System.Int32 AchvItemNum{get{return DrarolixTools.DesValue(_AchvItemNum);}set{_AchvItemNum=DrarolixTools.EnValue(value);}}
	[ProtoMember(13)]
	public System.Int32 AchvSkipType{get{return DrarolixTools.DesValue(_AchvSkipType);}set{_AchvSkipType=DrarolixTools.EnValue(value);}}
	[ProtoMember(14)]
	public System.Int32 AchvStartValue{get{return DrarolixTools.DesValue(_AchvStartValue);}set{_AchvStartValue=DrarolixTools.EnValue(value);}}
}
