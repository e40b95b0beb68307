/*
 * Base component for a sub-panel, holding a reference to its parent UI.
 */
using UnityEngine;

public class BaseSubUI : MonoBehaviour
{
    public NewBaseUI ParentUI;
    public virtual void Init()  { }

    //note: 通过设置参数网UI填充信息，用以代替构造函数
    public virtual void FillUIData() {}
}
