using System;
using ProtoBuf;
using UnityEngine;

/// <summary>
/// One tip text, grouped by TipsType.
/// </summary>
[ProtoContract]
public class Cfg_TipsConfig
{
	[ProtoMember(1)]
	public TipsType TipsType;
	[ProtoMember(2)]
	public System.String Tips;
}
