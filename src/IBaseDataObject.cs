using System;

/// <summary>
/// Base of the classes that JSONReader builds from the server's answers.
/// </summary>
public class IBaseDataObject
{
    /// <summary>
    /// The type of the elements of the list named name; null keeps the raw values.
    /// </summary>
    public virtual Type TypeForName(string name)
    {
        return null;
    }

    /// <summary>
    /// Called by JSONReader once every field has been set.
    /// </summary>
    public virtual void OnLoadedFinish()
    {
    }
}
