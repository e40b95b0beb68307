using System;
using ProtoBuf;
using UnityEngine;

/// <summary>
/// A skill the player's side fires; SkillPath is the effect prefab it creates.
/// </summary>
[ProtoContract]
public class Cfg_PlayerSkillConfig
{
	int _ID;
	[ProtoMember(2)]
	public System.String SkillPath;
	[ProtoMember(1)]
	public System.Int32 ID{get{return DrarolixTools.DesValue(_ID);}set{_ID=DrarolixTools.EnValue(value);}}
}
