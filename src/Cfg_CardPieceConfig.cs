/*
 * Links a card piece ID to a CardId, with both integers stored through DrarolixTools.EnValue and
 * read back through DesValue.
 */
using System;
using ProtoBuf;
using UnityEngine;

[ProtoContract]
public class Cfg_CardPieceConfig
{
	int _ID;
	[ProtoMember(2)]
	public System.String Name;
	int _CardId;
	[ProtoMember(1)]
	public System.Int32 ID{get{return DrarolixTools.DesValue(_ID);}set{_ID=DrarolixTools.EnValue(value);}}
	[ProtoMember(3)]
	public System.Int32 CardId{get{return DrarolixTools.DesValue(_CardId);}set{_CardId=DrarolixTools.EnValue(value);}}
}
