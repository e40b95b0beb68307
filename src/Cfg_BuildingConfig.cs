/*
 * Holds one building row: an ID stored through DrarolixTools.EnValue and read back through
 * DesValue, a name, and CostItemID and CostItemNum lists.
 */
using System;
using ProtoBuf;
using UnityEngine;

[ProtoContract]
public class Cfg_BuildingConfig
{
	int _ID;
	[ProtoMember(2)]
	public System.String Name;
	[ProtoMember(3)]
	public LIntArr CostItemID;
	[ProtoMember(4)]
	public LIntArr CostItemNum;
	[ProtoMember(1)]
	public System.Int32 ID{get{return DrarolixTools.DesValue(_ID);}set{_ID=DrarolixTools.EnValue(value);}}
}
