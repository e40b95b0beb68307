using System;
using ProtoBuf;

/// <summary>
/// One weighted entry of a reward (Cfg_RewardConfig.ArrItemRandom): itemNum of item itemid,
/// drawn in proportion to weight. Masked like the table rows.
/// </summary>
[ProtoContract]
public class ItemRandomObject : RandomObject
{
	int _itemid;
	int _itemNum;
	int _weight;
	[ProtoMember(1)]
	public System.Int32 itemid{get{return DrarolixTools.DesValue(_itemid);}set{_itemid=DrarolixTools.EnValue(value);}}
	[ProtoMember(2)]
	public System.Int32 itemNum{get{return DrarolixTools.DesValue(_itemNum);}set{_itemNum=DrarolixTools.EnValue(value);}}
	[ProtoMember(3)]
	public System.Int32 weight{get{return DrarolixTools.DesValue(_weight);}set{_weight=DrarolixTools.EnValue(value);}}

	public int GetWeight()
	{
		return weight;
	}
}
