using UnityEngine;

/// <summary>
/// Long wrapper that stores and reads the value unchanged; the default constructor passes int 0,
/// which widens to 0L.
/// </summary>
public class VarLong : VarBase<long>
{
    public VarLong()
    {
        Var_Set(0);
    }
    public VarLong(long Value)
    {
        Var_Set(Value);
    }

    protected override long Var_Get(long Value)
    {
        return Value;
    }
    protected override void Var_Set(long Value)
    {
        _value = Value;
    }
    public override bool EqualDelegate(long value)
    {
        return value == Var_Get(this._value);
    }
}
