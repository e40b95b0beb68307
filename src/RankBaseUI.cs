/*
 * Base class for rank panels, with empty virtual open, update and close hooks that subclasses
 * override.
 */
using UnityEngine;
using System.Collections.Generic;


public class RankBaseUI : MonoBehaviour
{
    [SerializeField]
    protected UIGrid mGrid;
    public virtual void UpdateUI<T>(List<T> dataList)
    {

    }

    public virtual void OpenUI()
    {

    }

    public virtual void Close()
    {

    }
}
