/*
 * A boss record for protobuf-net with tags 1 to 16. The ints Id, SpecialAttackRate, KillCondition
 * and AttackClip and the floats LifeBaseRate, AiTriggerDistance, NearestDistance, LifeRate,
 * BaseAttackRate and AttackRate are stored through DrarolixTools.EnValue and read through
 * DesValue. Type, MonsterName, Model and the three attack strings are plain fields.
 */
using System;
using ProtoBuf;
using JsonFx.Json;

/// <summary>
/// Shares many member names with Cfg_MonsterConfig but not its tag numbers. LifeRate,
/// BaseAttackRate and AttackRate take tags 7 to 9 here, which moves Model to 10 and AttackClip to
/// 16, so the two contracts are not interchangeable.
/// </summary>
[ProtoContract]
public class Cfg_NewBossConfig
{
    private int _Id;

    [ProtoMember(1)]
    public int Id
    {
        get { return DrarolixTools.DesValue(_Id); }
        set{ _Id = DrarolixTools.EnValue(value); }
    }

    [ProtoMember(2)]
    public MonsterType Type;

    [ProtoMember(3)]
    public string MonsterName;

    private float _LifeBaseRate;

    [ProtoMember(4)]
    public float LifeBaseRate
    {
        get { return DrarolixTools.DesValue(_LifeBaseRate); }
        set{ _LifeBaseRate = DrarolixTools.EnValue(value); }
    }

    private float _AiTriggerDistance;

    [ProtoMember(5)]
    public float AiTriggerDistance
    {
        get { return DrarolixTools.DesValue(_AiTriggerDistance); }
        set{ _AiTriggerDistance = DrarolixTools.EnValue(value); }
    }

    private float _NearestDistance;

    [ProtoMember(6)]
    public float NearestDistance
    {
        get { return DrarolixTools.DesValue(_NearestDistance); }
        set{ _NearestDistance = DrarolixTools.EnValue(value); }
    }

    private float _LifeRate;

    [ProtoMember(7)]
    public float LifeRate
    {
        get { return DrarolixTools.DesValue(_LifeRate); }
        set{ _LifeRate = DrarolixTools.EnValue(value); }
    }

    private float _BaseAttackRate;

    [ProtoMember(8)]
    public float BaseAttackRate
    {
        get { return DrarolixTools.DesValue(_BaseAttackRate); }
        set{ _BaseAttackRate = DrarolixTools.EnValue(value); }
    }

    private float _AttackRate;

    [ProtoMember(9)]
    public float AttackRate
    {
        get { return DrarolixTools.DesValue(_AttackRate); }
        set{ _AttackRate = DrarolixTools.EnValue(value); }
    }

    [ProtoMember(10)]
    public string Model;

    /// <summary>
    /// The attack members are strings here, and nothing in this class parses them.
    /// </summary>
    [ProtoMember(11)]
    public string NormalAttack;

    [ProtoMember(12)]
    public string SpecialAttack;

    private int _SpecialAttackRate;

    [ProtoMember(13)]
    public int SpecialAttackRate
    {
        get { return DrarolixTools.DesValue(_SpecialAttackRate); }
        set{ _SpecialAttackRate = DrarolixTools.EnValue(value); }
    }

    [ProtoMember(14)]
    public string KillAttack;

    private int _KillCondition;

    [ProtoMember(15)]
    public int KillCondition
    {
        get { return DrarolixTools.DesValue(_KillCondition); }
        set{ _KillCondition = DrarolixTools.EnValue(value); }
    }

    private int _AttackClip;

    [ProtoMember(16)]
    public int AttackClip
    {
        get { return DrarolixTools.DesValue(_AttackClip); }
        set{ _AttackClip = DrarolixTools.EnValue(value); }
    }

}
