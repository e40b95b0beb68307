using UnityEngine;

/// <summary>
/// Int wrapper that stores DataLock.Instance.getintUnLockedValue of each value and reads it back
/// through getintLockedValue. EqualDelegate compares the caller's value with that read-back form.
/// </summary>
public class VarInt : VarBase<int>
{
    public VarInt()
    {
        Var_Set(0);
    }
    public VarInt(int Value)
    {
        Var_Set(Value);
    }
    protected override int Var_Get(int Value)
    {
        return DataLock.Instance.getintLockedValue(Value);
    }
    protected override void Var_Set(int Value)
    {
        _value = DataLock.Instance.getintUnLockedValue(Value);
    }
    public override bool EqualDelegate(int value)
    {
        return value == Var_Get(this._value);
    }
}
