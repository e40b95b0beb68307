/*
 * Spawns a list of obstacle prefabs, all placed at this group's origin, whenever
 * AfterSetPositionInfos runs. In the editor outside play mode, prefabs are loaded with
 * Resources.Load and instantiated directly. In play mode, they come from the RoadPackage pool by
 * path instead.
 */
using UnityEngine;

/// <summary>
/// 障碍物组
/// </summary>
public class ObstacleGroup : RoadPoolItem
{
    //障碍物数据存储结构
    [SerializeField]
    private Transform[] m_arrObstacles;
    //障碍物模块名称列表
    [SerializeField]
    private string[] m_arrObstacleMoudles;
    private void Awake()
    {
    }
    //更具实例化合并对象设置对应属性
    public override void AfterSetPositionInfos()
    {
        // Outside play mode and outside the editor, neither branch runs, so nothing is spawned.
        base.AfterSetPositionInfos();
        //如果未正常运行游戏并且是编辑器模式
        if (Application.isPlaying == false && Application.isEditor)
        {
            //预实例化障碍物容器
            InstantiateObstacles();
        }
        //正常运行游戏
        else if (Application.isPlaying)
        {
            //遍历障碍物模块
            for (int i = 0; i < m_arrObstacleMoudles.Length; i++)
            {
                //约束性生成障碍物
                RoadPoolItem kRoadPoolItem = RoadPackage.GenerateItem<RoadPoolItem>(m_arrObstacleMoudles[i], this.m_kBelongTrackPiece, this);
                Transform t = kRoadPoolItem.transform;
                //设置障碍物属性
                t.parent = transform;
                // Every module shares the same local origin, so the pieces overlap rather than
                // chain as they do in ObstacleCombiner.
                t.localPosition = Vector3.zero;
                t.localRotation = Quaternion.identity;
                t.localScale = Vector3.one;
            }
        }
    }

    //预实例化障碍物
    private void InstantiateObstacles()
    {
        //障碍物模块列表是否为空，如果不为空，将加载对应列表
        if (m_arrObstacleMoudles != null && m_arrObstacleMoudles.Length > 0)
        {
            // When names exist, the serialized m_arrObstacles is rebuilt from them. With no names,
            // the stored transforms are instantiated as they are.
            m_arrObstacles = new Transform[m_arrObstacleMoudles.Length];
            //遍历障碍物模块列表
            for (int i = 0; i < m_arrObstacleMoudles.Length; i++)
            {
                //加载障碍物预制
                m_arrObstacles[i] = Resources.Load<Transform>(m_arrObstacleMoudles[i]);
            }
        }
        //障碍物数组是否为空，如果不为空表示存在预制对象
        if (m_arrObstacles != null)
        {
            //遍历障碍物数组
            for (int i = 0; i < m_arrObstacles.Length; i++)
            {
                //实例化障碍物对象
                Transform tran = Instantiate(m_arrObstacles[i]);
                //设置障碍物对象的父对象
                tran.parent = transform;
                //设置局部位置
                tran.localPosition = Vector3.zero;
                tran.localRotation = Quaternion.identity;
                tran.localScale = Vector3.one;
            }
        }

    }
    //获取障碍物预制模块名称列表
    public string[] GetObstacleModules
    {
        get { return m_arrObstacleMoudles; }
    }
}
