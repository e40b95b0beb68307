/*
 * A pet record for protobuf-net with tags 1 to 25. ID, Life, UnLockValue, Attack and Star are ints
 * and SkillCD is a float, each stored through DrarolixTools.EnValue and read via DesValue. Every
 * other member is kept as given, including the eEffectType enums, the PROP_TYPE values, PropDic
 * and the four lists.
 */
using System.Collections.Generic;
using ProtoBuf;
using JsonFx.Json;

[ProtoContract]
public class Cfg_PetConfig
{
    private int _ID;

    [ProtoMember(1)]
    public int ID
    {
        get { return DrarolixTools.DesValue(_ID); }
        set{ _ID = DrarolixTools.EnValue(value); }
    }

    [ProtoMember(2)]
    public string Name;

    [ProtoMember(3)]
    public string Model;

    private int _Life;

    [ProtoMember(4)]
    public int Life
    {
        get { return DrarolixTools.DesValue(_Life); }
        set{ _Life = DrarolixTools.EnValue(value); }
    }

    [ProtoMember(5)]
    public eEffectType AttackEffect;

    [ProtoMember(6)]
    public eEffectType NormalAttackEffect;

    [ProtoMember(7)]
    public eEffectType XuliEffect;

    [ProtoMember(8)]
    public eEffectType BeAttackedEffect;

    [ProtoMember(9)]
    public CurrencyType UnLockType;

    private int _UnLockValue;

    [ProtoMember(10)]
    public int UnLockValue
    {
        get { return DrarolixTools.DesValue(_UnLockValue); }
        set{ _UnLockValue = DrarolixTools.EnValue(value); }
    }

    private int _Attack;

    [ProtoMember(11)]
    public int Attack
    {
        get { return DrarolixTools.DesValue(_Attack); }
        set{ _Attack = DrarolixTools.EnValue(value); }
    }

    private float _SkillCD;

    [ProtoMember(12)]
    public float SkillCD
    {
        get { return DrarolixTools.DesValue(_SkillCD); }
        set{ _SkillCD = DrarolixTools.EnValue(value); }
    }

    /// <summary>
    /// Prop1 and Prop2 are single PROP_TYPE values stored as plain enum fields, separate from the
    /// PropDic map under tag 17.
    /// </summary>
    [ProtoMember(13)]
    public PROP_TYPE Prop1;

    [ProtoMember(14)]
    public PROP_TYPE Prop2;

    [ProtoMember(15)]
    public string SkillInfoTitle;

    [ProtoMember(16)]
    public string SkillInfo;

    /// <summary>
    /// Unlike Cfg_CharacterConfig.PropDic, whose values are float, this map holds int values, and
    /// they are not passed through EnValue.
    /// </summary>
    [ProtoMember(17)]
    public Dictionary<PROP_TYPE, int> PropDic;

    private int _Star;

    [ProtoMember(18)]
    public int Star
    {
        get { return DrarolixTools.DesValue(_Star); }
        set{ _Star = DrarolixTools.EnValue(value); }
    }

    [ProtoMember(19)]
    public List<int> SkillId;

    /// <summary>
    /// LevelUpType and LevelUpNum are separate lists under tags 20 and 21, and this class does not
    /// pair their entries.
    /// </summary>
    [ProtoMember(20)]
    public List<CurrencyType> LevelUpType;
    [ProtoMember(21)]
    public List<int> LevelUpNum;
    [ProtoMember(22)]
    public List<int> Energy;
    [ProtoMember(23)]
    public string IconName;

    [ProtoMember(24)]
    public eEffectType IconEffect;

    [ProtoMember(25)]
    public eEffectType SkillEffet;

}
