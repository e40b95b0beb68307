/*
 * A monster record for protobuf-net with tags 1 to 14. The ints Id, SpecialAttackRate,
 * KillCondition and AttackClip and the floats ATK, LifeBaseRate, AiTriggerDistance and
 * NearestDistance go through DrarolixTools.EnValue on set and DesValue on get. Type, MonsterName,
 * Model and the three LIntArr attack members are stored as given.
 */
using System;
using ProtoBuf;
using JsonFx.Json;

[ProtoContract]
public class Cfg_MonsterConfig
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

    private float _ATK;

    [ProtoMember(4)]
    public float ATK
    {
        get { return DrarolixTools.DesValue(_ATK); }
        set{ _ATK = DrarolixTools.EnValue(value); }
    }

    private float _LifeBaseRate;

    [ProtoMember(5)]
    public float LifeBaseRate
    {
        get { return DrarolixTools.DesValue(_LifeBaseRate); }
        set{ _LifeBaseRate = DrarolixTools.EnValue(value); }
    }

    private float _AiTriggerDistance;

    [ProtoMember(6)]
    public float AiTriggerDistance
    {
        get { return DrarolixTools.DesValue(_AiTriggerDistance); }
        set{ _AiTriggerDistance = DrarolixTools.EnValue(value); }
    }

    private float _NearestDistance;

    [ProtoMember(7)]
    public float NearestDistance
    {
        get { return DrarolixTools.DesValue(_NearestDistance); }
        set{ _NearestDistance = DrarolixTools.EnValue(value); }
    }

    [ProtoMember(8)]
    public string Model;

    /// <summary>
    /// NormalAttack, SpecialAttack and KillAttack are LIntArr here, whereas Cfg_NewBossConfig keeps
    /// members with the same names as strings under different tags.
    /// </summary>
    [ProtoMember(9)]
    public LIntArr NormalAttack;

    [ProtoMember(10)]
    public LIntArr SpecialAttack;

    private int _SpecialAttackRate;

    [ProtoMember(11)]
    public int SpecialAttackRate
    {
        get { return DrarolixTools.DesValue(_SpecialAttackRate); }
        set{ _SpecialAttackRate = DrarolixTools.EnValue(value); }
    }

    [ProtoMember(12)]
    public LIntArr KillAttack;

    private int _KillCondition;

    [ProtoMember(13)]
    public int KillCondition
    {
        get { return DrarolixTools.DesValue(_KillCondition); }
        set{ _KillCondition = DrarolixTools.EnValue(value); }
    }

    /// <summary>
    /// AttackClip is an int in this class but a float in Cfg_CharacterConfig, so the two members
    /// are not the same type.
    /// </summary>
    private int _AttackClip;

    [ProtoMember(14)]
    public int AttackClip
    {
        get { return DrarolixTools.DesValue(_AttackClip); }
        set{ _AttackClip = DrarolixTools.EnValue(value); }
    }

}
