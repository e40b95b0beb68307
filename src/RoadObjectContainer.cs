/*
 * Decides which children of a road container become visible and fills them. If there are no more
 * children than m_iShowChildCount, every child is shown. Otherwise all children are hidden, and an
 * equal-weight random pick of that many is shown again. One random sign per call can mirror each
 * shown child's local x, and every RoadObjectGenerate under a shown child then spawns its item,
 * receiving this container and m_kBelongTrackPiece. The coroutine path falls back to the immediate
 * one when RoadController says the item should show directly.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class RoadObjectContainer : RoadPoolItem
{
    /// <summary>
    /// Number of children to show when there are more than this; with this many or fewer, all
    /// children are shown.
    /// </summary>
    [SerializeField]
    private int m_iShowChildCount = 1;

    /// <summary>
    /// When set, each call picks one random sign and applies it to the x of every child it shows.
    /// </summary>
    [SerializeField]
    private bool Mirror = false;


    public override System.Collections.IEnumerator AfterSetPositionInfosIEnumerator()
    {
        // Yielding nested enumerators below lets a Unity coroutine wait for each child's spawning
        // before the next; when showing directly, everything is done within this call instead.
        bool bShouldShowDirectly = RoadController.Instance.ShouldShowItemDirectly(this);

        if (bShouldShowDirectly)
        {
            AfterSetPositionInfos();
            yield break;
        }

        int flip = 1;
        if (Mirror == true)
        {
            // Range(0, 2) on ints returns 0 or 1, so flip is 0*2-1 = -1 or 1*2-1 = 1.
            flip = UnityEngine.Random.Range(0, 2) * 2 - 1;
        }
        if (gameObject.activeInHierarchy)
        {
            int iChildCount = transform.childCount;
            if (iChildCount <= m_iShowChildCount)
            {
                for (int i = 0; i < iChildCount; i++)
                {
                    Transform ts = transform.GetChild(i);
                    yield return GenerateRoadObjectIEnumerator(ts, flip);
                }
            }
            else
            {
                for (int i = 0; i < iChildCount; i++)
                {
                    NGUITools.SetActive(transform.GetChild(i).gameObject, false);
                }
                // Each child gets weight 1, so the pick favours none, and index maps each pick
                // back to its child.
                List<ChildRandomObject> childList = new List<ChildRandomObject>();
                for (int i = 0; i < iChildCount; i++)
                {
                    ChildRandomObject kChildRandomObject = new ChildRandomObject();
                    kChildRandomObject.Weight = 1;
                    kChildRandomObject.index = i;
                    childList.Add(kChildRandomObject);
                }
                List<ChildRandomObject> randomList = RandomUtil.GetRandomList<ChildRandomObject>(childList, m_iShowChildCount);
                for (int i = 0; i < randomList.Count; i++)
                {
                    Transform ts = transform.GetChild(randomList[i].index);
                    yield return GenerateRoadObjectIEnumerator(ts, flip);
                }
            }
        }
    }

    public override void AfterSetPositionInfos()
    {
        int flip = 1;
        if (Mirror == true)
        {
            flip = UnityEngine.Random.Range(0, 2) * 2 - 1;
        }
        if (gameObject.activeInHierarchy)
        {
            int iChildCount = transform.childCount;
            if (iChildCount <= m_iShowChildCount)
            {
                for (int i = 0; i < iChildCount; i++)
                {
                    Transform ts = transform.GetChild(i);
                    GenerateRoadObject(ts, flip);
                }
            }
            else
            {
                // Hiding all first keeps unpicked children hidden: with 5 children and
                // m_iShowChildCount 2, three stay hidden and the two picked are shown again.
                for (int i = 0; i < iChildCount; i++)
                {
                    NGUITools.SetActive(transform.GetChild(i).gameObject, false);
                }
                List<ChildRandomObject> childList = new List<ChildRandomObject>();
                for (int i = 0; i < iChildCount; i++)
                {
                    ChildRandomObject kChildRandomObject = new ChildRandomObject();
                    kChildRandomObject.Weight = 1;
                    kChildRandomObject.index = i;
                    childList.Add(kChildRandomObject);
                }
                List<ChildRandomObject> randomList = RandomUtil.GetRandomList<ChildRandomObject>(childList, m_iShowChildCount);
                for (int i = 0; i < randomList.Count; i++)
                {
                    Transform ts = transform.GetChild(randomList[i].index);
                    GenerateRoadObject(ts, flip);
                }
            }
        }
        return;
    }

    void GenerateRoadObject(Transform ts, int flip)
    {
        Vector3 kPos = ts.localPosition;
        // Multiplying by -1 mirrors the child's current x about the container's local origin; 1
        // leaves it unchanged.
        kPos.x = kPos.x * flip;
        ts.localPosition = kPos;
        NGUITools.SetActive(ts.gameObject, true);
        // Activating the child first matters, since GetComponentsInChildren by default skips
        // inactive objects; it also finds a generator on the child itself.
        RoadObjectGenerate[] arrGenerate = ts.GetComponentsInChildren<RoadObjectGenerate>();
        if (arrGenerate != null)
        {
            for (int j = 0; j < arrGenerate.Length; j++)
            {
                arrGenerate[j].GenerateItem(this, m_kBelongTrackPiece);
            }
        }
    }

    System.Collections.IEnumerator GenerateRoadObjectIEnumerator(Transform ts, int flip)
    {
        Vector3 kPos = ts.localPosition;
        kPos.x = kPos.x * flip;
        ts.localPosition = kPos;
        NGUITools.SetActive(ts.gameObject, true);
        RoadObjectGenerate[] arrGenerate = ts.GetComponentsInChildren<RoadObjectGenerate>();
        if (arrGenerate != null)
        {
            for (int j = 0; j < arrGenerate.Length; j++)
            {
                // Each generator's coroutine finishes before the next one starts.
                yield return arrGenerate[j].GenerateItemIEnumerator(this, m_kBelongTrackPiece);
            }
        }
    }
}

/// <summary>
/// Wraps a child index with a weight so children can go through RandomUtil's RandomObject-based
/// pick.
/// </summary>
public class ChildRandomObject : RandomObject
{
    public int index;
    public int Weight;
    public int GetWeight()
    {
        return Weight;
    }
}
