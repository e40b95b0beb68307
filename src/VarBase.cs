/*
 * Wraps a value with a change callback. The Value setter compares the new value with the stored
 * one through EqualDelegate, stores it through Var_Set, and calls OnChange with the read-back
 * value only when they differ.
 */
using System;

public abstract class VarBase<T>
    where T : IComparable
{
    public delegate void OnChangeDelegate(T value);
    protected T _value;
    public OnChangeDelegate OnChange;
    protected VarBase() { }
    /// <summary>
    /// The base version ignores its argument and returns default, so every subclass overrides it.
    /// </summary>
    protected virtual T Var_Get(T n)
    {
        return default(T);
    }
    protected virtual void Var_Set(T t)
    {
        this._value = t;
    }
    private void NotifyOnChange(T value)
    {
        if (OnChange != null)
        {
            this.OnChange(value);
        }
    }
    public T Value
    {
        get
        {
            return Var_Get(_value);
        }
        set
        {
            // Equality is checked before storing; after Var_Set the comparison would always match
            // and OnChange would never fire.
            bool ifLocalValue = EqualDelegate(value);
            Var_Set(value);
            if (!ifLocalValue)
            {
                this.NotifyOnChange(Var_Get(_value));
            }
        }
    }
    public abstract bool EqualDelegate(T value);
}
