using System;

/// <summary>
/// Base of every save class that GDM keeps. The save class is looked up in SAVE_DATA_TYPE by its
/// own class name. OnCreate runs once on a new save, OnLoadFinish after every load (a new save is
/// loaded too, right after OnCreate).
/// </summary>
[Serializable]
public class SaveAble
{
    /// <summary>
    /// 新建存档时调用
    /// </summary>
    public virtual void OnCreate()
    {
    }

    /// <summary>
    /// 存档读取完成时调用
    /// </summary>
    public virtual void OnLoadFinish()
    {
    }

    /// <summary>
    /// Writes this save the same way as GDM.Save with its type.
    /// </summary>
    public void Save()
    {
        GDM.Save(GDM.GetSaveDataType(GetType()));
    }
}
