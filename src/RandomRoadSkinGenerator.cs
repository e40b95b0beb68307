/*
 * Chooses which environment skin a road piece generates, using the current environment type shared
 * on RoadController. A piece reuses that type while it lies at or beyond
 * m_dNeed2ChangeEnvironmentZ and its own list holds that type. Otherwise ChangeEnvironmentType
 * picks a different type at random, moves the switch-over z 200 units lower, and generates that
 * type. Because this state lives on RoadController, pieces processed one after another share one
 * environment run.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using UnityEngine;
using XmlConfig;
//!集根目录下的Road生成器
//道路分为可随机skin类，和不可随机skin类  ： Random & Preset
//!////////////////////////////////////////////

public class RandomRoadSkinGenerator : RoadPoolItem  {
	// 路段包含的信息直接在路段上绑定道具来设置，不用建立额外的数据
	[SerializeField]
	private List<Road_Environment_Prop_Container> m_arrItemList;

	public override System.Collections.IEnumerator AfterSetPositionInfosIEnumerator()
	{
        // When items should show at once, the whole choice runs synchronously. Otherwise the
        // matching generator is yielded as a nested enumerator.
        bool bShouldShowDirectly = RoadController.Instance.ShouldShowItemDirectly(this);
		if(bShouldShowDirectly)
		{
			this.AfterSetPositionInfos();
		}
		else
		{
			if (transform.position.z >= RoadController.Instance.m_dNeed2ChangeEnvironmentZ && ContainCurrentEnvironmentType) {
				for(int i=0; i<m_arrItemList.Count; ++i) {
					if (m_arrItemList[i].m_kType == RoadController.Instance.m_kCurrentEnvironmentType) {
						yield return m_arrItemList[i].mGenerate.GenerateItemIEnumerator(this, m_kBelongTrackPiece);
						yield break;
					}
				}
			}
			// Reached when no matching entry was yielded. This fallback generates synchronously
			// even inside the coroutine.
			ChangeEnvironmentType();
		}
	}

    /// <summary>
    /// 重写路段皮肤选取机制
    /// </summary>
    public override void AfterSetPositionInfos()
    {
        if (transform.position.z >= RoadController.Instance.m_dNeed2ChangeEnvironmentZ && ContainCurrentEnvironmentType)
        {
			for(int i=0; i<m_arrItemList.Count; ++i) {
				if (m_arrItemList[i].m_kType == RoadController.Instance.m_kCurrentEnvironmentType) {
					m_arrItemList[i].mGenerate.GenerateItem(this, m_kBelongTrackPiece);
					return;
				}
			}
        }
        ChangeEnvironmentType();
    }
    private void ChangeEnvironmentType()
    {
        List<Road_Environment_Prop_Container> kNewRandomEnvironmentList = new List<Road_Environment_Prop_Container>();
        for (int i = 0; i < m_arrItemList.Count; ++i)
        {
            if (m_arrItemList[i].m_kType != RoadController.Instance.m_kCurrentEnvironmentType)
            {
                kNewRandomEnvironmentList.Add(m_arrItemList[i]);
            }
        }
		// When every entry has the current type, or the list is empty, the full list is used
		// instead, so the same type can be chosen again.
		if (kNewRandomEnvironmentList.Count <= 0) {
			kNewRandomEnvironmentList = m_arrItemList;
		}

		List<Road_Environment_Prop_Container> kRandomList = RandomUtil.GetRandomList(kNewRandomEnvironmentList, 1);
		// If the random pick comes back empty, nothing is generated and the shared type and z stay
		// unchanged.
		if (kRandomList.Count > 0 && kRandomList[0] != null) {
			RoadController.Instance.m_kCurrentEnvironmentType = kRandomList[0].m_kType;
			// For example, switching at z = -1000 sets the threshold to -1200, so pieces down to
			// -1200 keep this type.
			RoadController.Instance.m_dNeed2ChangeEnvironmentZ = transform.position.z + -200f;
			kRandomList[0].mGenerate.GenerateItem(this, m_kBelongTrackPiece);
		}
    }

	private bool ContainCurrentEnvironmentType
	{
		get {
			Road_Environment_Type kType = RoadController.Instance.m_kCurrentEnvironmentType ;
			for (int i = 0; i < m_arrItemList.Count; ++i) {
				if(m_arrItemList[i].m_kType == kType) 
				{
					return true;
				}
			}
			return false;
		}
	}

    /// <summary>
    /// Gets the random environment type.
    /// </summary>
    /// <returns>The random environment type.</returns>
    public static  Road_Environment_Type GetRandomEnvironmentType()
    {
        int iMinValue = 1;
        int iMaxValue = 4;
        // The int overload of Range excludes the maximum, so the result is enum value 1, 2 or 3.
        int iRandomValue = UnityEngine.Random.Range(iMinValue, iMaxValue);
        return (Road_Environment_Type)(iRandomValue);
    }
}

[System.Serializable]
public class Road_Environment_Prop_Container :RandomObject
{
	public Road_Environment_Type m_kType;
	public int _Weight;

	public RoadObjectGenerate mGenerate;
	
	public int GetWeight()
	{
		return _Weight;
	}
}
