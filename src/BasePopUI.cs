using UnityEngine;

/// <summary>
/// A pop-up over the current page: several can be open, stacked in the order they were popped
/// (UIManager.Pop and UnPop).
/// </summary>
public class BasePopUI : NewBaseUI
{
    /// <summary>
    /// The usual way out of a pop-up: UIManager.UnPop of this one.
    /// </summary>
    protected virtual void NormalClose()
    {
        UIManager.UnPop(this);
    }
}
