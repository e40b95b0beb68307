using System;
using ProtoBuf;
using UnityEngine;

/// <summary>
/// A reward: ArrNumRandom picks how many entries are drawn, ArrItemRandom the weighted item
/// entries drawn from. PrizeIds lists the item ids shown for it.
/// </summary>
[ProtoContract]
public class Cfg_RewardConfig
{
	int _ID;
	[ProtoMember(2)]
	public System.String RewardName;
	[ProtoMember(3)]
	public System.Collections.Generic.List<ItemRandomObject> ArrItemRandom;
	[ProtoMember(4)]
	public System.Collections.Generic.List<NumberRandomObject> ArrNumRandom;
	[ProtoMember(5)]
	public LIntArr PrizeIds;
	[ProtoMember(1)]
	public System.Int32 ID{get{return DrarolixTools.DesValue(_ID);}set{_ID=DrarolixTools.EnValue(value);}}

	/// <summary>
	/// Returns null when no row has this id.
	/// </summary>
	public static Cfg_RewardConfig GetRewardConfigById(int id)
	{
		Cfg_RewardConfig config = null;
		ConfigData.Instance.RewardConfigDic.TryGetValue(id, out config);
		return config;
	}
}
