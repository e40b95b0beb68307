/*
 * Base road piece that spawns its items from a Road description and keeps the path index its
 * subclasses walk with. NotifyInitRoadObject clears m_bGenerateFinish and starts a coroutine. That
 * coroutine spawns each item through RoadPackage under this piece, places it, passes its first
 * argument to IRoadObject items, and runs its after-placement step, either at once or as a nested
 * coroutine. The flag is set again at the end, so Awake must have cached the transform beforehand
 * or no item is spawned.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// piece control
/// </summary>
public class TrackPiece : RoadPoolItem {
    private static string[] combineObjNames = { "ObstacleCombineMesh", "DescoratorCombineMesh", "ObstacleShadowCombineMesh" };
    private static string[] combineMatrialNames = { "ObstacleMeshMaterial", "Descorator", "ObstacleShadow" };
    const int COMBINE_COUNT = 3;

    protected Transform m_kCacheTransform;
    protected int mPathIndex;
    public string strRoadDataName = string.Empty;

    [HideInInspector]
    public RoadDataStruct mBelongRoadData;
    public bool m_bGenerateFinish;

    #region MonoBehaviour Methods

    public virtual void Awake()
    {
        m_kCacheTransform = transform;
    }
    #endregion



    public void InitSelf(float dLength)
    {
        // Resets walking to the first segment, from path point 0 to 1, and detaches this piece
        // from any pool parent.
        mPathIndex = 1;
        m_kParent = null;
    }
	public void NotifyInitRoadObject(Road road)
	{
		m_bGenerateFinish = false;

		StartCoroutine(GenerateSubItem (road));
	}

	private IEnumerator GenerateSubItem(Road road)
	{
		if (m_kCacheTransform != null) {
			int iLen = road.items.Count;
			RoadPoolItem kPoolItem = null;
			Transform kSkinTransform = null;
			for (int i = 0; i < iLen; i++) {
				// This piece is both the owning track piece and the pool parent, so despawning it
				// through RoadPackage despawns these items too.
				kPoolItem = RoadPackage.GenerateItem<RoadPoolItem>(road.items[i].module, this, this);
				kSkinTransform = kPoolItem != null ? kPoolItem.transform : null;
				// Items whose prefab fails to spawn are skipped without stopping the loop.
				if(kSkinTransform!=null)
				{
					kSkinTransform.gameObject.SetActive(true);
					kSkinTransform.parent = m_kCacheTransform; 
					kSkinTransform.localPosition = road.items[i].position;
					kSkinTransform.localRotation = road.items[i].rotation;
					kSkinTransform.localScale=Vector3.one; 

					if(kPoolItem is IRoadObject)
					{
                        TriggerBaseStruct[] arrStruct = road.items[i].args;
						// Only the first argument is passed on. More than one is logged as an
						// error.
						if(arrStruct != null && arrStruct.Length > 0)
						{
							(kPoolItem as IRoadObject).SetStringData(arrStruct[0]);
                            if(arrStruct.Length > 1)
                            {
                                Debug.LogError("有继承IRoadObject的对象保存的数组数量大于1");
                            }
						}
					}

					if(RoadController.Instance.ShouldShowItemDirectly(this))
					{
						kPoolItem.AfterSetPositionInfos();
					}
					else
					{
						// Yielding the nested enumerator makes items generate one after another,
						// each waiting for the previous one's delayed work.
						yield return kPoolItem.AfterSetPositionInfosIEnumerator();
					}
                    
				}
			}
		} else {
			Debug.LogError("not find road name = " + road.name);
		}
		// Set on both paths, including when the cached transform was missing.
		m_bGenerateFinish = true;
		yield return null;
	}

    /// <summary>
    /// Matches by exact name against the three combined-mesh object names.
    /// </summary>
    public static bool IsCurrentCombineObj(Transform ts)
    {
        for (int i = 0; i < combineObjNames.Length; i++)
        {
            if (combineObjNames[i].Equals(ts.name))
            {
                return true;
            }
        }
        return false;
    }

    public void clearMovingObstacle()
    {
        MovingObstacle[] movingObstacles = this.GetComponentsInChildren<MovingObstacle>();
        foreach (var item in movingObstacles)
        {
            // Calls stop(true) on every active MovingObstacle on this object and below it.
            item.stop(true);
        }
    }
}
