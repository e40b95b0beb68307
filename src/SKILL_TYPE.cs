/*
 * Skill kinds 0 to 7, each with a Chinese display name in a Description attribute, marked
 * ProtoContract for protobuf-net; ScoreMulti1, at 0, is the default.
 */
using System.ComponentModel;
using ProtoBuf;
[ProtoContract]
public enum SKILL_TYPE
{
    [Description("积分加成1")]
    ScoreMulti1 = 0,
    [Description("魔晶能量")]
    MagicEnergy = 1,
    [Description("磁铁")]
    Magnet = 2,
    [Description("魔晶飞行")]
    MagicFly = 3,
    [Description("额外金币1")]
    MoreMoney1 = 4,
    [Description("积分加成2")]
    ScoreMulti2 = 5,
    [Description("魔晶飞行2")]
    MoreMoney2 = 6,
    [Description("宠物复活")]
    Revive = 7,
}
