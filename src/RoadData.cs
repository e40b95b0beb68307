/*
 * Road layout data in two forms. RoadData is the scene component. RoadDataStruct copies its
 * settings into a value type with fresh Road and Item copies, and each copied Road carries back a
 * copy of its owning struct. RoadDataRandom pairs a RoadData with a weight for RandomObject-based
 * picking.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

public class RoadData : MonoBehaviour
{
	public Road_Base_Type m_kBaseType;
	public float m_dSpawnAtLeastDistance = 0f;
	public List<Road> roads;
	public List<int> mMutexList;
    public float m_dSpawnMaxDistance = 0f;

    public int m_arrForbiddenThemeValue = 0;

    public int m_dProbability = 0;
}
public class RoadDataRandom : RandomObject
{
    public int GetWeight()
    {
        return Weight;
    }
    public int Weight = 0;
    public RoadData m_kRoadData = null;

}

public struct RoadDataStruct
{
    /// <summary>
    /// A null kData yields a NormalRoad entry with zero distances and values, an empty name and
    /// empty lists. Otherwise mMutexList is the component's own list, not a copy, so a change made
    /// through either is seen by both.
    /// </summary>
    public RoadDataStruct(RoadData kData)
    {
        m_kBaseType = kData == null ? Road_Base_Type.NormalRoad : kData.m_kBaseType;
        m_dSpawnAtLeastDistance = kData == null ? 0f : kData.m_dSpawnAtLeastDistance;
        m_dSpawnMaxDistance = kData == null ? 0f : kData.m_dSpawnMaxDistance;
        name = kData == null ? string.Empty : kData.name;
        roads = new List<Road>();
        mMutexList = kData == null ? new List<int>() : kData.mMutexList;
        m_arrForbiddenThemeValue = kData == null ? 0 : kData.m_arrForbiddenThemeValue;
        m_dProbability = kData == null ? 0 : kData.m_dProbability;
        if (kData != null)
        {
            for (int i = 0; i < kData.roads.Count; i++)
            {
                Road sData = new Road(kData.roads[i]);
                // Because this is a struct, each Road receives a copy of it as it stands now, but
                // that copy holds the same roads list reference, so it also sees roads added later
                // in this loop.
                sData.m_kBelongRoadDataStruct = this;
                roads.Add(sData);
            }
        }
    }
    public Road_Base_Type m_kBaseType;
    public float m_dSpawnAtLeastDistance;
    public List<Road> roads;
    public List<int> mMutexList;
    public float m_dSpawnMaxDistance;
    public string name;
    public int m_arrForbiddenThemeValue;
    public int m_dProbability;
    /// <summary>
    /// Defers to ValueType's equality, which compares the struct's fields.
    /// </summary>
    public override bool Equals(object obj)
    {
        return base.Equals(obj);
    }

    public override int GetHashCode()
    {
        return base.GetHashCode();
    }
}

[System.Serializable]
public class Road
{
	public string name;
	public string module;
	public List<Item> items;
    public RoadDataStruct m_kBelongRoadDataStruct;

	public bool m_bHideRoad;
	public Road()
	{
	}
	/// <summary>
	/// Items are copied one by one. m_kBelongRoadDataStruct is left at its default here and is
	/// filled in by the RoadDataStruct constructor.
	/// </summary>
	public Road(Road other)
	{
		this.name = other.name;
		this.module = other.module;
		this.items = new List<Item>();
		for (int i = 0; i < other.items.Count; i++)
		{
			this.items.Add(new Item(other.items[i]));
		}
		this.m_bHideRoad = other.m_bHideRoad;
	}
    /// <summary>
    /// True for names containing "LightMapRoadShader" except exactly "UnLightMapRoadShader", which
    /// would otherwise match as a substring; "MyLightMapRoadShader" gives true.
    /// </summary>
    public static bool BRoadShader(string shaderName)
    {
        return shaderName.Contains("LightMapRoadShader") && !shaderName.Equals("UnLightMapRoadShader");
    }
}
[System.Serializable]
public class Item
{
	public string name;
	public string module;
	public Vector3 position;
	public Quaternion rotation;
	public TriggerBaseStruct[] args;
	public int mMirrorIndex = -1;

	public Item()
	{
	}
	/// <summary>
	/// Copies fields one to one, but args is shared with other, so both Items hold the same
	/// TriggerBaseStruct array.
	/// </summary>
	public Item(Item other)
	{
		this.name = other.name;
		this.module = other.module;
		this.position = other.position;
		this.rotation = other.rotation;
		this.args = other.args;
		this.mMirrorIndex = other.mMirrorIndex;
	}
}

[System.Serializable]
public class TriggerBaseStruct
{
    public string[] m_strDatas;
    public float[] m_fDatas;
    public uint[] m_uiDatas;
    public int[] m_iDatas;
    public bool[] m_bDatas;
    public Vector3[] m_vct3Datas;
    public Vector2[] m_vct2Datas;
    public Vector4[] m_vct4Datas;
}
