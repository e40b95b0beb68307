/*
 * Manages pop-up effect entries on a grid. Each entry moves through three collections: a waiting
 * queue, a list of entries on screen, and a stack of hidden entries kept for reuse. Entries are
 * created by OnStartGame, one per pre-war prop config, and by the prop-effect event subscribed in
 * OnEnable. AddEffectProcessItem wires an entry's show and close callbacks and queues it, and
 * ShowNextProcessItem shows the head of the queue. The show callback moves that entry to the
 * on-screen list and pulls the next one. Closing or disabling returns entries to the pool, and
 * GenerateItem reuses pooled entries before loading the prefab.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// 效果显示收集
/// </summary>
public class EffectProcessMgr : EffectProcessMgrUIDetail
{
    /// <summary>
    /// 等待显示效果条目
    /// </summary>
    private Queue<EffectProcessItem> m_kWait2ShowProcessItem = null;

    /// <summary>
    /// 正在显示的条目
    /// </summary>
    private List<EffectProcessItem> m_arrExitingProcessItems = null;

    /// <summary>
    /// 缓存池
    /// </summary>
    private Stack<EffectProcessItem> m_stackCachedEffectProcessItem = null;

    /// <summary>
    /// Resources path of the entry prefab; GenerateItem loads it again every time the pool is
    /// empty.
    /// </summary>
    private string EffectProcessItemPrefabPath = "Prefabs/UI/InGameUI/EffectProcessItem";

    void Awake()
    {
        Init();
    }

    /// <summary>
    /// 开始游戏前显示道具提示
    /// </summary>
    public void OnStartGame()
    {
        // Vertical offset for each pre-war entry; it drops by one grid cell per entry, so with a
        // cellHeight of 40 three entries get 0, -40 and -80.
        float offsetY = 0f;
        foreach (Cfg_ItemConfig item in ConfigData.Instance.ItemConfigList)
        {
            if (item.ItemType == PLAYER_ITEM_TYPE.PreWarProp)
            {
                EffectProcessItem effectItem = GenerateItem();
                effectItem.InitItem(UIGrid_ProcessItemGrid, item, offsetY);
                AddEffectProcessItem(effectItem);
                offsetY -= UIGrid_ProcessItemGrid.cellHeight;
            }
        }
    }

    /// <summary>
    /// 强制关闭开始游戏前的item
    /// </summary>
    /// <param name="bTweenClose"></param>
    public void ForceClosePreWarItem(bool bTweenClose = false)
    {
        // Only entries already on screen are checked; pre-war entries still waiting in the queue
        // are left untouched.
        if (m_arrExitingProcessItems != null && m_arrExitingProcessItems.Count > 0)
        {
            for (int i = 0; i < m_arrExitingProcessItems.Count; i++)
            {
                EffectProcessItem item = m_arrExitingProcessItems[i];
                if (item.bPreWarItem)
                {
                    if (bTweenClose)
                    {
                        // The tweened path hands the entry to its own Close with no follow-up
                        // action; removal from the active list and pooling then happen in
                        // OnCloseItem, if the entry invokes its close callback.
                        item.Close(null);
                    }
                    else
                    {
                        // The instant path pushes the item to the pool and removes it from the active
                        // list, so a later OnEndGame or OnCloseItem no longer sees it.
                        item.OnForceRecyle();
                        NGUITools.SetActive(item.gameObject, false);
                        if (m_stackCachedEffectProcessItem == null)
                        {
                            m_stackCachedEffectProcessItem = new Stack<EffectProcessItem>();
                        }
                        m_stackCachedEffectProcessItem.Push(item);
                        m_arrExitingProcessItems.RemoveAt(i);
                        // Stepping the index back after RemoveAt makes the loop look again at the
                        // element that slid into slot i, so two adjacent pre-war entries are both
                        // handled.
                        i--;
                    }
                }
            }
        }
    }

    /// <summary>
    /// 激活后注册
    /// </summary>
    void OnEnable()
    {
        //添加道具监听
        PropItemEffectManager.m_kActOnAddItemEffect -= OnAddItemEffect;
        // Removing before adding keeps this handler registered at most once.
        PropItemEffectManager.m_kActOnAddItemEffect += OnAddItemEffect;
    }

    /// <summary>
    /// 取消激活后反注册
    /// </summary>
    void OnDisable()
    {
        //取消道具监听
        PropItemEffectManager.m_kActOnAddItemEffect -= OnAddItemEffect;
        // Disabling the manager also recycles every queued and on-screen entry, so none carry over
        // to the next time it is enabled.
        OnEndGame();
    }

    /// <summary>
    /// Force-recycles queued entries first, then on-screen ones, hiding each and pushing it onto
    /// the pool; unlike OnCloseItem, it does not ask the grid to reposition.
    /// </summary>
    void OnEndGame()
    {
        while (m_kWait2ShowProcessItem != null && m_kWait2ShowProcessItem.Count > 0)
        {
            EffectProcessItem item = m_kWait2ShowProcessItem.Dequeue();
            item.OnForceRecyle();
            NGUITools.SetActive(item.gameObject, false);
            if (m_stackCachedEffectProcessItem == null)
            {
                m_stackCachedEffectProcessItem = new Stack<EffectProcessItem>();
            }
            m_stackCachedEffectProcessItem.Push(item);
        }

        if (m_arrExitingProcessItems != null && m_arrExitingProcessItems.Count > 0)
        {
            for (int i = 0; i < m_arrExitingProcessItems.Count; i++)
            {
                EffectProcessItem item = m_arrExitingProcessItems[i];
                item.OnForceRecyle();
                NGUITools.SetActive(item.gameObject, false);
                if (m_stackCachedEffectProcessItem == null)
                {
                    m_stackCachedEffectProcessItem = new Stack<EffectProcessItem>();
                }
                m_stackCachedEffectProcessItem.Push(item);
            }
            // The list is cleared once after the loop rather than entry by entry, so the loop's
            // indexing stays valid.
            m_arrExitingProcessItems.Clear();
        }
    }

    /// <summary>
    /// 展示下个item
    /// </summary>
    void ShowNextProcessItem()
    {
        // Shows at most one entry per call; later entries are pulled in when OnShowItem calls
        // back.
        if (m_kWait2ShowProcessItem != null && m_kWait2ShowProcessItem.Count > 0)
        {
            //派发下个效果提示面板
            EffectProcessItem item = m_kWait2ShowProcessItem.Dequeue();
            item.Show();
        }
    }

    #region 条目控制管理
    /// <summary>
    /// 道具信息
    /// </summary>
    void OnAddItemEffect(BasePropItemEffect kBasePropItem)
    {
        //将展示效果加入列队
        if (kBasePropItem.m_kPropConfig != null)
        {
            // Effects with no prop config are ignored. Creation is wrapped in a delegate so it can
            // run now or be handed to an existing entry's Close, letting the old entry for the
            // same effect close before its replacement is made. Prop-effect entries start at a y
            // offset of 350.
            System.Action GenerateItemEvent = () =>
            {
                EffectProcessItem effectItem = GenerateItem();
                effectItem.InitItem(UIGrid_ProcessItemGrid, kBasePropItem, 350f);
                AddEffectProcessItem(effectItem);
            };

            if (m_arrExitingProcessItems != null)
            {
                for (int i = 0; i < m_arrExitingProcessItems.Count; i++)
                {
                    // Matches with Equals on the entry's PropItemEffect; the first match is closed
                    // and the method returns, so at most one old entry is replaced per event.
                    if (m_arrExitingProcessItems[i].PropItemEffect != null && m_arrExitingProcessItems[i].PropItemEffect.Equals(kBasePropItem))
                    {
                        m_arrExitingProcessItems[i].Close(GenerateItemEvent);
                        return;
                    }
                }
            }

            GenerateItemEvent();
        }
    }

    /// <summary>
    /// 添加新效果提示
    /// </summary>
    /// <param name="kItem"></param>
    void AddEffectProcessItem(EffectProcessItem kItem)
    {
        // Callbacks are set on every add, including entries reused from the pool, so a recycled
        // entry reports back to this manager again.
        kItem.SetShowAction(OnShowItem);
        kItem.SetCloseAction(OnCloseItem);
        if (m_kWait2ShowProcessItem == null)
        {
            m_kWait2ShowProcessItem = new Queue<EffectProcessItem>();
        }
        m_kWait2ShowProcessItem.Enqueue(kItem);
        ShowNextProcessItem();
    }

    /// <summary>
    /// Show callback: records the entry as on screen and pulls the next queued entry, so queued
    /// entries are shown one after another.
    /// </summary>
    void OnShowItem(EffectProcessItem item)
    {
        if (m_arrExitingProcessItems == null)
        {
            m_arrExitingProcessItems = new List<EffectProcessItem>();
        }
        m_arrExitingProcessItems.Add(item);
        ShowNextProcessItem();
    }

    void OnCloseItem(EffectProcessItem item)
    {
        NGUITools.SetActive(item.gameObject, false);
        // Makes the grid lay out its children again so the remaining entries close the gap left by
        // the hidden one.
        UIGrid_ProcessItemGrid.repositionNow = true;
        if (m_stackCachedEffectProcessItem == null)
        {
            m_stackCachedEffectProcessItem = new Stack<EffectProcessItem>();
        }
        m_stackCachedEffectProcessItem.Push(item);
        if (m_arrExitingProcessItems != null && m_arrExitingProcessItems.Contains(item))
        {
            m_arrExitingProcessItems.Remove(item);
        }
    }
    #endregion
    #region 缓存池管理

    EffectProcessItem GenerateItem()
    {
        EffectProcessItem item = null;
        if (m_stackCachedEffectProcessItem != null && m_stackCachedEffectProcessItem.Count > 0)
        {
            item = m_stackCachedEffectProcessItem.Pop();
            NGUITools.SetActive(item.gameObject, true);
        }
        else
        {
            // A new entry is instantiated as a child of this manager's object; the prefab must
            // carry an EffectProcessItem component, or GetComponent returns null.
            GameObject ItemGameObject = NGUITools.AddChild(gameObject, Resources.Load(EffectProcessItemPrefabPath, typeof(GameObject)) as GameObject);
            item = ItemGameObject.GetComponent<EffectProcessItem>();
        }
        return item;
    }
    #endregion
}
