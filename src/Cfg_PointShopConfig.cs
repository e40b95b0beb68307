using System;
using ProtoBuf;
using UnityEngine;

/// <summary>
/// A point-shop row as the point shop page lists it.
/// </summary>
[ProtoContract]
public class Cfg_PointShopConfig
{
	[ProtoMember(1)]
	public System.String Name;
	[ProtoMember(2)]
	public System.String Icon;
	int _Cost;
	[ProtoMember(3)]
	public System.Int32 Cost{get{return DrarolixTools.DesValue(_Cost);}set{_Cost=DrarolixTools.EnValue(value);}}
}
