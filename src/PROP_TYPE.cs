/*
 * Prop kinds, each with a Chinese display name in a Description attribute and marked ProtoContract
 * for protobuf-net. Values 0 to 13 are explicit and contiguous, and Silver, at 0, is the default.
 */
using ProtoBuf;
using System.ComponentModel;

[ProtoContract]
public enum PROP_TYPE
{
    [Description("银币")]
    Silver = 0,
    [Description("金币")]
    Gold = 1,
    [Description("魔力磁石")]
    Magnet = 2,
    [Description("魔晶飞行")]
    MagicFly = 3,
    [Description("魔晶能量")]
    MagicEnergy = 4,
    [Description("魔力金币")]
    MagicGold = 5,
    [Description("魔晶护盾")]
    Shield = 6,
    [Description("多倍积分")]
    MultiPoint = 7,
    [Description("巨型金币")]
    GiantGold = 8,
    [Description("字母")]
    LetterBox = 9,
    [Description("积分星星")]
    PointStar = 10,
    [Description("魔晶跳跃")]
    MagicJump = 11,
    [Description("魔晶弹簧")]
    MagicPogo = 12,
    [Description("话费")]
    Exchange = 13,
}
