using System.Collections.Generic;
using UnityEngine;

/* 
   这个类的目的是将所有PoolManager管理的对象纳入统一管理，
   所有由PoolManager Spawn出来的对象都必须继承这个类
*/

public class RoadPoolItem : MonoBehaviour {
	public int m_dPoolCount = 0;

	/// <summary>
	/// The track piece this item was spawned for; it may be null.
	/// </summary>
	protected TrackPiece m_kBelongTrackPiece;


	// 将所有spawn出来的对象都挂在父对象下面
	// 目的是为了方便统一控制，以及可以在ROAD里面设置所有对象的的状态，通过添加
	// 进入该范围和离开该范围脚本来快捷的实现所有所有对象的显示和隐藏

	// 注意:这个父子关系跟挂载在Turck_Piece的层级关系是不同的
	// 速度是通过在trackpiece下面的层级关系来达到的，找到最顶层的设置速度

	// 层级关系2：公路管理track Pieaces,赛道模块Road(传送带)

	// 通过 Road层级关系来 相对快捷的 一次性改变一条赛道上所有物品的状态或是位置

	// 由于Spawn和Despanw过程只执行一遍，因此将以下属性设置为私有
	// 如果要避免误操作，可以使用只读属性
	[HideInInspector]
	protected List<RoadPoolItem> m_arrChildPoolItems;
	[HideInInspector]
	public RoadPoolItem m_kParent = null;

	[HideInInspector]
	public PrefabPool m_kPrefabPool;

	public int PoolCount
	{
		get {
			return m_dPoolCount;
		}
	}
	/// <summary>
	/// Spawns the road pool item.
	/// 记录所属的TrackPiece和父对象，并将本对象加入父对象的子对象列表
	/// </summary>
	/// <param name="kBelongTrackPiece">本对象所属的TrackPiece.</param>
	/// <param name="kParent">这个生成出来的新对象, 将成为父对象的 子对象，父对象将记录其中一级 子对象  </param>
	public virtual void OnSpawnRoadPoolItem(TrackPiece kBelongTrackPiece, RoadPoolItem kParent)
	{
		m_kBelongTrackPiece = kBelongTrackPiece;
		m_kParent = kParent;
		// 设置父对象
		if (m_kParent != null) {
			// Registers with the parent before this item's own child list is reset. The parent's
			// list must already exist.
			m_kParent.AddChild(this);
		}

		// 初始化子对象数
		if (m_arrChildPoolItems != null) {
			// A pooled object keeps its list between spawns, so the list is cleared here rather
			// than left holding stale children.
			m_arrChildPoolItems.Clear();
		} else {
			m_arrChildPoolItems = new List<RoadPoolItem>();
		}
	}



	/// <summary>
	/// 这个方法仅供默认方法DespawnRoadPoolItem(RoadPoolItem kRoadPoolItem) 使用
	/// 普通情况下不建议调用、重写该方法的方式代替调用，否则可能出现Despawn失败的问题
	/// 执行回收操作
	/// </summary>
	public virtual void OnDespawnRoadPoolItem()
	{
        // Recycles effects under this object before the pool takes it back.
        ObstacleEffectGenerate[] kArrEffects = GetComponentsInChildren<ObstacleEffectGenerate>();
        for (int i=0; i<kArrEffects.Length; ++i)
        {
            kArrEffects[i].RecycleEffect();
        }

        if (m_kParent != null)
        {
            // Removes itself from the parent. DespawnRoadPoolItem depends on this, or its loop
            // over children would never end.
            m_kParent.Children.Remove(this);
        }

	}

    /// <summary>
    /// 设定位置信息后执行
    /// </summary>
    public virtual void AfterSetPositionInfos()
    {

    }

    //处理一些需要延迟生成的东东
    virtual public System.Collections.IEnumerator AfterSetPositionInfosIEnumerator()
    {
        yield return null;
    }

	/// <summary>
	/// 返回子节点
	/// </summary>
	/// <value>The arr child pool items.</value>
	public List<RoadPoolItem> Children
	{
		get {
			// Null until the first spawn.
			return m_arrChildPoolItems;
		}
	}

	/// <summary>
	/// 添加子节点
	/// </summary>
	/// <param name="child">Child.</param>
	public void AddChild(RoadPoolItem child)
	{
		m_arrChildPoolItems.Add(child);
	}


	// 获取实际挂载RoadPoolItem的对象。一般情况点击的对象（碰撞体）被归类在另外一个层里面，且是一个子对象
	// 因此要获取这个子对象的父对象，才可以正确得到RoadPoolItem
	// 这个方法主要用于点击事件。例如点击Coin时（鼠标射线碰撞到Coin_Col，Coin_Col是Coin的子对象）
	// 只有获得Coin才可以得到Coin在PoolManager里面生成的副对象
	public static RoadPoolItem GetRoadPoolItem2Despawn(GameObject Hit)
	{
		// Walks up from the hit collider's object to the nearest RoadPoolItem.
		RoadPoolItem kRoadPoolItem = NGUITools.FindInParents<RoadPoolItem>(Hit);
		return kRoadPoolItem;
	}

}
