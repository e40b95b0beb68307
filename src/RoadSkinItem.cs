using System;
using UnityEngine;
using XmlConfig;
//!集根目录下的Road生成器
//类Road_{Skin}， 类 RoadPositionData

//道路分为可随机skin类，和不可随机skin类  ： Random & Preset

public class RoadSkinItem : RoadPoolItem  {
	/// <summary>
	/// Which road position this skin fills.
	/// </summary>
	[SerializeField]
	private ROAD_SKIN_POSITION m_kSkinType;

	/* 保存本对象是通过 m_strModuleName 在哪个 A_XML_Module 里面 Spawn 出来的 */
	[HideInInspector]
	public string m_strModuleName;

	public ROAD_SKIN_POSITION Skin_Type
	{
		get {
			return m_kSkinType;
		}
	}
}
