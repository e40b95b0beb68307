using System;
using ProtoBuf;
using UnityEngine;

/// <summary>
/// A pet skill. SkillParam holds its value at each strengthen level, from level 0; passive
/// skills apply at the start of a run, the others fire in it.
/// </summary>
[ProtoContract]
public class Cfg_PetSkillConfig
{
	int _ID;
	[ProtoMember(2)]
	public SKILL_TYPE SkillType;
	[ProtoMember(3)]
	public System.Boolean IsPassive;
	[ProtoMember(4)]
	public System.String SkillLevelTips;
	[ProtoMember(5)]
	public System.Collections.Generic.List<System.Single> SkillParam;
	[ProtoMember(1)]
	public System.Int32 ID{get{return DrarolixTools.DesValue(_ID);}set{_ID=DrarolixTools.EnValue(value);}}
}
