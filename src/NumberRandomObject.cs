using System;
using ProtoBuf;

/// <summary>
/// One weighted choice of how many entries a reward draws (Cfg_RewardConfig.ArrNumRandom).
/// </summary>
[ProtoContract]
public class NumberRandomObject : RandomObject
{
	int _number;
	int _weight;
	[ProtoMember(1)]
	public System.Int32 number{get{return DrarolixTools.DesValue(_number);}set{_number=DrarolixTools.EnValue(value);}}
	[ProtoMember(2)]
	public System.Int32 weight{get{return DrarolixTools.DesValue(_weight);}set{_weight=DrarolixTools.EnValue(value);}}

	public int GetWeight()
	{
		return weight;
	}
}
