/*
 * Base class for loading steps. The loading sequence runs LoadData as a coroutine and reads
 * Progress once it ends. Subclasses set m_dProgress to 1 when done and may set a tip text.
 */
using UnityEngine;
using System.Collections;
using System;

public class PreLoadBase : MonoBehaviour
{
    protected float m_dProgress;

    [HideInInspector]
    public string m_strProgressingTips;

    public bool m_bLoadedAll;

    // 加载完毕后释放
    public Action OnLoadedFinish;

    public virtual IEnumerator LoadData()
    {
        m_dProgress = 0;
        yield return null;

        m_dProgress = 1;

    }

    public float Progress
    {
        get
        {
            return this.m_dProgress;
        }
    }

}
