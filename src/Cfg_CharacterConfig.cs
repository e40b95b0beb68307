/*
 * Defines a protobuf-serialized character record and two static lookups over ConfigData.Instance.
 * Every int and float member is a property whose getter returns DrarolixTools.DesValue of a
 * private field and whose setter stores DrarolixTools.EnValue of the assigned value. Strings,
 * enums, the bool WithWind, the LIntArr members and PropDic are plain fields stored as given. The
 * lookups read CharacterConfigDic for the record and CharacterConfigList for its position, so both
 * collections must be filled before either is called.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
using JsonFx.Json;


[ProtoContract]
public class Cfg_CharacterConfig
{
    /// <summary>
    /// Holds EnValue's result rather than going through DesValue, so code in this class should read
    /// ID, not _ID.
    /// </summary>
    private int _ID;

    /// <summary>
    /// ProtoMember sits on the property, so protobuf-net loads through the setter and saves through
    /// the getter. Tags 1 to 25 identify fields in stored data and must stay unique and unchanged.
    /// </summary>
    [ProtoMember(1)]
    public int ID
    {
        get { return DrarolixTools.DesValue(_ID); }
        set{ _ID = DrarolixTools.EnValue(value); }
    }

    [ProtoMember(2)]
    public string Name;

    private int _ItemId;

    [ProtoMember(3)]
    public int ItemId
    {
        get { return DrarolixTools.DesValue(_ItemId); }
        set{ _ItemId = DrarolixTools.EnValue(value); }
    }

    [ProtoMember(4)]
    public Sex sex;

    [ProtoMember(5)]
    public string Model;

    private int _Life;

    [ProtoMember(6)]
    public int Life
    {
        get { return DrarolixTools.DesValue(_Life); }
        set{ _Life = DrarolixTools.EnValue(value); }
    }

    private float _LifeRate;

    [ProtoMember(7)]
    public float LifeRate
    {
        get { return DrarolixTools.DesValue(_LifeRate); }
        set{ _LifeRate = DrarolixTools.EnValue(value); }
    }

    private int _Attack;

    [ProtoMember(8)]
    public int Attack
    {
        get { return DrarolixTools.DesValue(_Attack); }
        set{ _Attack = DrarolixTools.EnValue(value); }
    }

    private float _AttackClip;

    [ProtoMember(9)]
    public float AttackClip
    {
        get { return DrarolixTools.DesValue(_AttackClip); }
        set{ _AttackClip = DrarolixTools.EnValue(value); }
    }

    /// <summary>
    /// The float values in this map are stored as given and are not passed through EnValue.
    /// </summary>
    [ProtoMember(10)]
    public Dictionary<PROP_TYPE, float> PropDic;

    private int _Special;

    [ProtoMember(11)]
    public int Special
    {
        get { return DrarolixTools.DesValue(_Special); }
        set{ _Special = DrarolixTools.EnValue(value); }
    }


    private int _Pet;

    [ProtoMember(12)]
    public int Pet
    {
        get { return DrarolixTools.DesValue(_Pet); }
        set{ _Pet = DrarolixTools.EnValue(value); }
    }

    [ProtoMember(13)]
    public CurrencyType UnLockType;


    private int _Skill;

    [ProtoMember(14)]
    public int Skill
    {
        get { return DrarolixTools.DesValue(_Skill); }
        set{ _Skill = DrarolixTools.EnValue(value); }
    }

    private int _UnLockValue;

    [ProtoMember(15)]
    public int UnLockValue
    {
        get { return DrarolixTools.DesValue(_UnLockValue); }
        set{ _UnLockValue = DrarolixTools.EnValue(value); }
    }

    [ProtoMember(16)]
    public string Introduce;

    [ProtoMember(17)]
    public string Letters;

    private int _LetterCollectedPrize;

    [ProtoMember(18)]
    public int LetterCollectedPrize
    {
        get { return DrarolixTools.DesValue(_LetterCollectedPrize); }
        set{ _LetterCollectedPrize = DrarolixTools.EnValue(value); }
    }

    [ProtoMember(19)]
    public LIntArr CharacterStartLevel;
    [ProtoMember(20)]
    public LIntArr CharacterMaxLevel;

    private float _Quality;

    [ProtoMember(21)]
    public float Quality
    {
        get { return DrarolixTools.DesValue(_Quality); }
        set{ _Quality = DrarolixTools.EnValue(value); }
    }
    [ProtoMember(22)]
    public string InsetName;
    [ProtoMember(23)]
    public bool WithWind;
    [ProtoMember(24)]
    public string WindModel;
    [ProtoMember(25)]
    public string BoardEffectModel;
    /// <summary>
    /// Returns null when the id has no entry, since TryGetValue leaves the out variable at its null
    /// default.
    /// </summary>
    public static Cfg_CharacterConfig GetCharacterConfigById(int id)
    {
        Cfg_CharacterConfig tempCharacterConfig = null;
        ConfigData.Instance.CharacterConfigDic.TryGetValue(id, out tempCharacterConfig);
        return tempCharacterConfig;
    }

    /// <summary>
    /// Returns -1 both when the id is missing from CharacterConfigDic and when the found record is
    /// not in CharacterConfigList. Otherwise it returns the zero-based position of the record's
    /// first match, for example 2 when it is the third list item.
    /// </summary>
    public static int GetCharacterIndexById(int id)
    {
        Cfg_CharacterConfig tempCharacterConfig = null;
        ConfigData.Instance.CharacterConfigDic.TryGetValue(id, out tempCharacterConfig);
        if (tempCharacterConfig != null)
        {
            return ConfigData.Instance.CharacterConfigList.IndexOf(tempCharacterConfig);
        }
        return -1;
    }



}
