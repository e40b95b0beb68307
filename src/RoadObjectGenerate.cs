/*
 * Marks a spot where a named road item is spawned and set up. It may first snap its own world x to
 * one of the enabled lanes. It then gets the item from RoadPackage, parents it here with an
 * identity local transform, and runs the setup step for the item's type. Finally it hands
 * per-index trigger data to the IRoadObjects beneath it whose m_kParent equals kParent.
 * GenerateItem does all this in one call; GenerateItemIEnumerator yields each setup coroutine and
 * falls back to GenerateItem when RoadController says to show directly.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using XmlData;

public class RoadObjectGenerate : MonoBehaviour
{
    /// <summary>
    /// Item name passed to RoadPackage.GenerateItem and written to the error log when that returns
    /// null.
    /// </summary>
    [SerializeField]
    public string m_strRoadObjectItem;

    /// <summary>
    /// Indexed by each IRoadObject's position in the GetComponentsInChildren result under the
    /// spawned item; missing entries are replaced by an empty TriggerBaseStruct.
    /// </summary>
    [SerializeField]
    private TriggerBaseStruct[] triggerBaseStruct;

    public RandomOffsets randomOffsets;

    [System.Serializable]
    public class RandomOffsets
    {
        public bool left;
        public bool mid;
        public bool right;
    }

    public IEnumerator GenerateItemIEnumerator(RoadPoolItem kParent, TrackPiece kBlongTrackPiece)
    {
        bool bShowDirectly = RoadController.Instance.ShouldShowItemDirectly(kParent);

        if (bShowDirectly)
        {
            GenerateItem(kParent, kBlongTrackPiece);
            yield break;
        }

        // Runs before spawning so the item, placed at local zero below, lands on the chosen lane.
        CheckRandomOffset();

        RoadPoolItem kRoadPoolItem = RoadPackage.GenerateItem<RoadPoolItem>(m_strRoadObjectItem, kBlongTrackPiece, kParent);

        if (kRoadPoolItem == null)
        {
            Debug.LogError(gameObject.name + " Error Generate Item: " + m_strRoadObjectItem);
            yield break;
        }
        Transform ts = kRoadPoolItem.transform;
        // Reset after parenting so the item sits exactly at this generator's position and
        // orientation at unit scale, whatever transform it had when returned.
        ts.parent = this.transform;
        ts.localScale = Vector3.one;
        ts.localPosition = Vector3.zero;
        ts.localRotation = Quaternion.identity;
        // Only the first matching type gets a setup step; an item of none of these types goes
        // straight to the trigger data.
        if (kRoadPoolItem is RoadObjectContainer)
        {
            RoadObjectContainer kRoadObjectContainer = kRoadPoolItem as RoadObjectContainer;
            yield return kRoadObjectContainer.AfterSetPositionInfosIEnumerator();
        }
        else if (kRoadPoolItem is RandomRoadSkinGenerator)
        {
            RandomRoadSkinGenerator kRandomRoadSkinGenerator = kRoadPoolItem as RandomRoadSkinGenerator;
            yield return kRandomRoadSkinGenerator.AfterSetPositionInfosIEnumerator();
        }
        else if (kRoadPoolItem is ObstacleCombiner)
        {
            ObstacleCombiner kObstacleCombiner = kRoadPoolItem as ObstacleCombiner;
            yield return kObstacleCombiner.GenerateItemIEnumerator(false, kParent);
        }
        else if (kRoadPoolItem is MovingObstacle)
        {
            MovingObstacle kMovingObstacle = kRoadPoolItem as MovingObstacle;
            yield return kMovingObstacle.AfterSetPositionInfosIEnumerator();
        }
        else if (kRoadPoolItem is RoadPropItem)
        {
            RoadPropItem kRoadPropItem = kRoadPoolItem as RoadPropItem;
            yield return kRoadPropItem.AfterSetPositionInfosIEnumerator();
        }
        else if (kRoadPoolItem is CoinLineCurve)
        {
            CoinLineCurve kCoinLineCurve = kRoadPoolItem as CoinLineCurve;
            yield return kCoinLineCurve.AfterSetPositionInfosIEnumerator();
        }
        IRoadObject[] arrRoadObjects = ts.GetComponentsInChildren<IRoadObject>();
        if (arrRoadObjects != null)
        {
            int iLength = arrRoadObjects.Length;
            for (int i = 0; i < iLength; i++)
            {
                // i counts every IRoadObject found, including those of another parent. For
                // example, with [A of another parent, B of kParent], B gets triggerBaseStruct[1].
                if (arrRoadObjects[i].m_kParent.Equals(kParent))
                {
                    if (triggerBaseStruct != null && triggerBaseStruct.Length > i)
                    {
                        arrRoadObjects[i].SetStringData(triggerBaseStruct[i]);
                    }
                    else
                    {
                        arrRoadObjects[i].SetStringData(new TriggerBaseStruct());
                    }
                }
            }
        }
    }

    /// <summary>
    /// Builds the enabled lane x values in left, mid, right order and picks one with
    /// Random.Range(0, count), whose int upper bound is exclusive. With left and right set, x
    /// becomes -g_MaxOffsetX or g_MaxOffsetX with equal chance. It changes world x, not local x.
    /// </summary>
    private void CheckRandomOffset()
    {
        List<float> kOffsetXList = new List<float>();
        if(randomOffsets.left)
        {
            kOffsetXList.Add(-1f * RoadController.g_MaxOffsetX);
        }
        if(randomOffsets.mid)
        {
            kOffsetXList.Add(0);
        }
        if(randomOffsets.right)
        {
            kOffsetXList.Add(RoadController.g_MaxOffsetX);
        }
        float[] arrOffsets = kOffsetXList.ToArray();
        if(arrOffsets.Length > 0)
        {
            Vector3 kPosePos = transform.position;
            kPosePos.x = arrOffsets[Random.Range(0, arrOffsets.Length)];
            transform.position = kPosePos;
        }

    }

    /// <summary>
    /// Same steps as GenerateItemIEnumerator without yielding, so every nested setup finishes
    /// before this returns.
    /// </summary>
    public void GenerateItem(RoadPoolItem kParent, TrackPiece kBlongTrackPiece)
    {
        CheckRandomOffset();

        RoadPoolItem kRoadPoolItem = RoadPackage.GenerateItem<RoadPoolItem>(m_strRoadObjectItem, kBlongTrackPiece, kParent);

        if (null == kRoadPoolItem)
        {
            Debug.LogError(gameObject.name + " Error Generate Item: " + m_strRoadObjectItem);
            return;
        }
        Transform ts = kRoadPoolItem.transform;
        ts.parent = this.transform;
        ts.localScale = Vector3.one;
        ts.localPosition = Vector3.zero;
        ts.localRotation = Quaternion.identity;


        if (kRoadPoolItem is RoadObjectContainer)
        {
            RoadObjectContainer kRoadObjectContainer = kRoadPoolItem as RoadObjectContainer;
            kRoadObjectContainer.AfterSetPositionInfos();
        }
        else if (kRoadPoolItem is RandomRoadSkinGenerator)
        {
            RandomRoadSkinGenerator kRandomRoadSkinGenerator = kRoadPoolItem as RandomRoadSkinGenerator;
            kRandomRoadSkinGenerator.AfterSetPositionInfos();
        }
        else if (kRoadPoolItem is ObstacleCombiner)
        {
            ObstacleCombiner kObstacleCombiner = kRoadPoolItem as ObstacleCombiner;
            kObstacleCombiner.GenerateItem(false, kParent);
        }
        else if (kRoadPoolItem is MovingObstacle)
        {
            MovingObstacle kMovingObstacle = kRoadPoolItem as MovingObstacle;
            kMovingObstacle.AfterSetPositionInfos();
        }
        else if (kRoadPoolItem is RoadPropItem)
        {
            RoadPropItem kRoadPropItem = kRoadPoolItem as RoadPropItem;
            kRoadPropItem.AfterSetPositionInfos();
        }
        else if (kRoadPoolItem is CoinLineCurve)
        {
            CoinLineCurve kLineCurve = kRoadPoolItem as CoinLineCurve;
            kLineCurve.AfterSetPositionInfos();
        }


        IRoadObject[] arrRoadObjects = ts.GetComponentsInChildren<IRoadObject>();
        if (arrRoadObjects != null)
        {
            int iLength = arrRoadObjects.Length;
            for (int i = 0; i < iLength; i++)
            {
                if (arrRoadObjects[i].m_kParent.Equals(kParent))
                {
                    if (triggerBaseStruct != null && triggerBaseStruct.Length > i)
                    {
                        arrRoadObjects[i].SetStringData(triggerBaseStruct[i]);
                    }
                    else
                    {
                        // This new TriggerBaseStruct has all of its arrays null.
                        arrRoadObjects[i].SetStringData(new TriggerBaseStruct());
                    }
                }
            }
        }
    }
}
