/*
 * Bool wrapper that stores and reads the value unchanged, so OnChange fires only when the flag
 * actually flips.
 */
using UnityEngine;

public class VarBool : VarBase<bool>
{
    public VarBool()
    {
        Var_Set(false);
    }

    public VarBool(bool Value)
    {
        Var_Set(Value);
    }
    protected sealed override bool Var_Get(bool value)
    {
        return value;
    }
    protected sealed override void Var_Set(bool Value)
    {
        base._value = Value;
    }
    public override bool EqualDelegate(bool value)
    {
        return value == Var_Get(this._value);
    }
}
