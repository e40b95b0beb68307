using System;
using ProtoBuf;
using UnityEngine;

/// <summary>
/// A town scene: its buildings (ids in BuildingIDArray, sprite names in BuildingNameArray,
/// the top level of each in SceneMaxLevel, index by index). UnLockValue is the id of the scene
/// whose buildings must all be at level 5 to unlock this one, 0 for a scene owned from the start.
/// </summary>
[ProtoContract]
public class Cfg_SceneConfig
{
	int _ID;
	[ProtoMember(2)]
	public System.String Theme;
	int _UnLockValue;
	[ProtoMember(4)]
	public LIntArr BuildingIDArray;
	[ProtoMember(5)]
	public System.Collections.Generic.List<System.String> BuildingNameArray;
	[ProtoMember(6)]
	public LIntArr SceneMaxLevel;
	[ProtoMember(1)]
	public System.Int32 ID{get{return DrarolixTools.DesValue(_ID);}set{_ID=DrarolixTools.EnValue(value);}}
	[ProtoMember(3)]
	public System.Int32 UnLockValue{get{return DrarolixTools.DesValue(_UnLockValue);}set{_UnLockValue=DrarolixTools.EnValue(value);}}

	/// <summary>
	/// Returns null when no row has this id.
	/// </summary>
	public static Cfg_SceneConfig GetSceneConfigById(int id)
	{
		Cfg_SceneConfig config = null;
		ConfigData.Instance.SceneConfigDic.TryGetValue(id, out config);
		return config;
	}
}
