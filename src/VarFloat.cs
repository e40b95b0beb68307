/*
 * Float wrapper that stores the value as is. Change detection uses exact ==, so any tiny
 * difference fires OnChange, and NaN always does because NaN never equals itself.
 */
using UnityEngine;

public class VarFloat : VarBase<float>
{
    public VarFloat()
    {
        Var_Set(0f);
    }
    public VarFloat(float Value)
    {
        Var_Set(Value);
    }
    protected override float Var_Get( float Value)
    {
        return Value;
    }
    protected override void Var_Set(float Value)
    {
        _value = Value;
    }
    public override bool EqualDelegate(float value)
    {
        return value == Var_Get(this._value);
    }
}
