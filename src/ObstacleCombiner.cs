/*
 * Builds one obstacle segment at runtime: an optional row of gold coins spread along a line, then
 * a chain of obstacle prefabs taken from the RoadPackage pool, with each one attached to the end
 * point of the one before. GenerateItemIEnumerator spreads this work over several frames, while
 * GenerateItem does the same work in a single call. Both AfterSetPositionInfos overrides pass
 * false for effects, so shinning effects are collected only when another caller passes true.
 * UpdateDistance then forwards distances to those collected effects. CustomArray and
 * CustomArrayString each wrap one array, which lets rows of arrays be serialized and edited in the
 * inspector.
 */
using System.Collections.Generic;
using UnityEngine;
using System.Collections;

[ExecuteInEditMode]
public class ObstacleCombiner : RoadPoolItem
{

    // 障碍物列表  
    [SerializeField]
    private CustomArray[] m_arrObstacles;
    //障碍物模块名称列表  
    [SerializeField]
    private CustomArrayString[] m_arrObstacleMoudles;
    //生成金币概率  
    [SerializeField]
    private int m_dGenerateGoldProp;
    // 金币预制类型   
    [SerializeField]
    private PROP_TYPE coinPrefabType;
    // 开始位置  
    [SerializeField]
    Vector3 m_vctStartGoldPos;
    //结束位置
    [SerializeField]
    Vector3 m_vctEndGoldPos;
    //生成金币数量
    [SerializeField]
    int m_dGoldNum;

    //是否已经被合并  
    [HideInInspector]
    public bool Combined = false;

    //障碍物光效
    List<ObstacleShinningEffectGenerate> m_arrShinningEffect;
    //金币预制路径
    private string coinPrefabPath = "Prefabs/Prop/GoldItem";
    /// <summary>
    /// Creates the list that generation appends effects to and that UpdateDistance walks. Because
    /// of ExecuteInEditMode, this also runs in the editor.
    /// </summary>
    private void Awake()
    {
        Combined = false;
        m_arrShinningEffect = new List<ObstacleShinningEffectGenerate>();
    }
    //障碍物预制模块名称字符串数组
    public CustomArrayString[] ArrObstacleModules
    {
        get { return m_arrObstacleMoudles; }
    }
    /// <summary>
    /// Coroutine path used once position info is set. Effects are never generated from here.
    /// </summary>
    public override IEnumerator AfterSetPositionInfosIEnumerator()
    {
        yield return GenerateItemIEnumerator(false, this);
    }

    public override void AfterSetPositionInfos()
    {
        GenerateItem(false, this);
    }
    /// <summary>  
    /// 生成障碍物和金币   
    /// </summary>  
    /// <param name="kParent">父对象</param>  
    /// <returns>返回值</returns>  
    public IEnumerator GenerateItemIEnumerator(bool bGenerateEffect, RoadPoolItem kParent)
    {
        //判断是否在数据纠正状态
        bool bNeedGenerateDirectly = RoadController.Instance.ShouldShowItemDirectly(this);
        //显示所有物品
        if (bNeedGenerateDirectly)
        {
            // The direct path builds everything in this frame through GenerateItem, which itself
            // does nothing unless the game is playing.
            GenerateItem(bGenerateEffect, kParent);
        }
        //是否正在运行游戏
        else if (Application.isPlaying)
        {
            int iRandom = Random.Range(0, 100);
            //随机出发是否产生金币
            if (iRandom < m_dGenerateGoldProp)
            {
                // Coin i goes to Lerp(start, end, (i + 1) / m_dGoldNum). With 4 coins, t is 0.25,
                // 0.5, 0.75 and 1, so the last coin sits on the end point and no coin sits on the
                // start point. With m_dGoldNum set to 0, the loop does not run and nothing divides
                // by zero.
                for (int i = 0; i < m_dGoldNum; i++)
                {
                    //生成金币预制
                    RoadPropItem kRoadItem = RoadPackage.GenerateItem<RoadPropItem>(coinPrefabPath, this.m_kBelongTrackPiece, kParent);
                    //生成金币
                    Transform kInitedTran = kRoadItem.transform;
                    // The coin is reparented under this combiner before its local position is set,
                    // so the Lerp result is relative to the combiner.
                    kInitedTran.transform.parent = transform;
                    //设置位置
                    kInitedTran.transform.localPosition = Vector3.Lerp(m_vctStartGoldPos, m_vctEndGoldPos, (i + 1) * 1.0f / m_dGoldNum);
                    //设置大小
                    kInitedTran.transform.localScale = Vector3.one;
                    // Waiting on the gold item's own coroutine finishes its setup before the next
                    // coin is placed.
                    if (kRoadItem is RoadGoldItem)
                        yield return (kRoadItem as RoadGoldItem).AfterSetPositionInfosIEnumerator();
                }
            }

            #region Update
            //生成障碍物上一个物体的类型
            ObstacleDefineData kLastTan = null;
            // A value of -1 means no column has been drawn yet. It is drawn from the first row's
            // length and then kept for every later row.
            int iRandomIndex = -1;

            for (int i = 0; i < m_arrObstacleMoudles.Length; i++)
            {
                ObstacleDefineData ts = null;
                //同一行障碍物生成的预制类型一致 方便人物飞跃
                if (iRandomIndex == -1)
                {
                    //根据随机数生成障碍物类型
                    iRandomIndex = Random.Range(0, m_arrObstacleMoudles[i].Length);
                }

                // Rows shorter than the drawn column are skipped. ts then stays null, kLastTan
                // becomes null, and the next row is placed at the combiner's origin instead of
                // being chained. For example, rows of lengths 3, 2 and 3 with column 2 produce
                // obstacles for rows 0 and 2, both at the origin.
                if (m_arrObstacleMoudles[i].Length > iRandomIndex)
                {
                    //通过预制拿到障碍物
                    RoadPoolItem kRoadPoolItem = RoadPackage.GenerateItem<RoadPoolItem>(m_arrObstacleMoudles[i][iRandomIndex], this.m_kBelongTrackPiece, kParent);
                    //判断障碍物对象是否存在
                    Transform tran = kRoadPoolItem.transform;
                    if (tran != null)
                    {
                        // The ObstacleDefineData on the pooled prefab supplies the end point that
                        // the next row links to through LinkSelf.
                        ts = tran.GetComponent<ObstacleDefineData>();
                        //判断是否为初始障碍物对象
                        if (kLastTan == null)
                        {
                            //修改障碍物的对象的父对象
                            ts.transform.parent = transform;

                            //设置相对位置
                            ts.transform.localPosition = Vector3.zero;
                            ts.transform.localRotation = Quaternion.identity;
                            ts.transform.localScale = Vector3.one;
                        }
                        //非初始物体障碍
                        else
                        {
                            //设置相对位置
                            ts.transform.parent = transform;
                            //同步相对巍峨上一物体
                            kLastTan.LinkSelf(ts.transform);
                        }
                        // Only the first row's obstacle gets effects. The shinning ones are kept
                        // so that UpdateDistance can drive them later.
                        if (bGenerateEffect == true && i == 0)
                        {
                            ObstacleEffectGenerate[] list = tran.GetComponentsInChildren<ObstacleEffectGenerate>();
                            for (int j = 0; j < list.Length; ++j)
                            {
                                list[j].GenerateEffect();
                                if (list[j] is ObstacleShinningEffectGenerate)
                                {
                                    m_arrShinningEffect.Add(list[j] as ObstacleShinningEffectGenerate);
                                }
                            }
                        }
                    }
                    else
                    {
                        // On this branch ts stays null, so the following row starts again at the
                        // combiner's origin.
                        Debug.LogError("障碍物：" + m_arrObstacleMoudles[i][iRandomIndex] + "找不到预制");
                    }
                }
                // Remembers this row's obstacle so the next row links to its end point, or to
                // nothing if this row was skipped.
                kLastTan = ts;
                // Yields one frame per row, so a long chain is not built in a single frame.
                yield return null;
            }
            #endregion
        }
    }
    /// <summary>  
    /// 生成障碍物和金币   
    /// </summary>  
    /// <param name="kParent">父对象</param>  
    public void GenerateItem(bool bGenerateEffect, RoadPoolItem kParent)
    {
        //是否在游戏状态
        if (Application.isPlaying)
        {
            //生成随机数
            int iRandom = Random.Range(0, 100);
            //是否满足条件
            if (iRandom < m_dGenerateGoldProp)
            {
                // Uses the same coin placement as the coroutine, but each gold item is finished
                // synchronously with AfterSetPositionInfos.
                for (int i = 0; i < m_dGoldNum; i++)
                {
                    //生成金币
                    RoadPropItem kRoadItem = RoadPackage.GenerateItem<RoadPropItem>(coinPrefabPath, this.m_kBelongTrackPiece, kParent);
                    //获取对象
                    Transform kInitedTran = kRoadItem.transform;
                    //设置父对象
                    kInitedTran.transform.parent = transform;
                    //设置相对位置
                    kInitedTran.transform.localPosition = Vector3.Lerp(m_vctStartGoldPos, m_vctEndGoldPos, (i + 1) * 1.0f / m_dGoldNum);
                    kInitedTran.transform.localScale = Vector3.one;

                    if (kRoadItem is RoadGoldItem)
                    {
                        RoadGoldItem kRoadGoldItem = kRoadItem as RoadGoldItem;
                        kRoadGoldItem.AfterSetPositionInfos();

                    }
                }
            }
            //障碍物预制数据对象
            ObstacleDefineData ts = null;
            //障碍物上一个对象
            ObstacleDefineData kLastTan = null;
            //生成随机类型
            int iRandomIndex = -1;
            //循环排列
            for (int i = 0; i < m_arrObstacleMoudles.Length; i++)
            {
                // Shifting ts into kLastTan at the top of the loop gives the same linking as the
                // coroutine, which does it at the bottom of its loop.
                kLastTan = ts;
                ts = null;
                //选择障碍物排列方式
                if (iRandomIndex == -1)
                {
                    //生成随机数
                    iRandomIndex = Random.Range(0, m_arrObstacleMoudles[i].Length);
                }
                //排列顺序
                if (m_arrObstacleMoudles[i].Length > iRandomIndex)
                {
                    //生成障碍物对象
                    RoadPoolItem kRoadPoolItem = RoadPackage.GenerateItem<RoadPoolItem>(m_arrObstacleMoudles[i][iRandomIndex], this.m_kBelongTrackPiece, kParent);
                    //获取障碍物的trans
                    Transform tran = kRoadPoolItem.transform;
                    //是否障碍物存在
                    if (tran != null)
                    {
                        //获取障碍物数据对象
                        ts = tran.GetComponent<ObstacleDefineData>();
                        //上一个障碍物对象是否存
                        if (kLastTan == null)
                        {
                            //设置父对象
                            ts.transform.parent = transform;
                            //设置相对位置
                            ts.transform.localPosition = Vector3.zero;
                            ts.transform.localRotation = Quaternion.identity;
                            ts.transform.localScale = Vector3.one;
                        }
                        //如果是非初始生成对象
                        else
                        {
                            //添加父对象
                            ts.transform.parent = transform;
                            //障碍物相对位置
                            kLastTan.LinkSelf(ts.transform);
                        }
                        //是否生成效果
                        if (bGenerateEffect == true && i == 0)
                        {
                            // GetComponentsInChildren also returns components on tran itself, not
                            // only on its descendants.
                            ObstacleEffectGenerate[] list = tran.GetComponentsInChildren<ObstacleEffectGenerate>();
                            //遍历效果数组
                            for (int j = 0; j < list.Length; ++j)
                            {
                                //生成效果
                                list[j].GenerateEffect();
                                if (list[j] is ObstacleShinningEffectGenerate)
                                {
                                    m_arrShinningEffect.Add(list[j] as ObstacleShinningEffectGenerate);
                                }
                            }
                        }
                    }
                    else
                    {
                        Debug.LogError("障碍物：" + m_arrObstacleMoudles[i][iRandomIndex] + "找不到预制");
                    }
                }
            }
        }
    }

    /// <summary>
    /// Passes the distance to each shinning effect collected from a first-row obstacle. If
    /// generation never ran with bGenerateEffect set to true, the list is empty and this does
    /// nothing.
    /// </summary>
    public void UpdateDistance(float distance)
    {
        for (int i = 0; i < m_arrShinningEffect.Count; ++i)
        {
            m_arrShinningEffect[i].UpdateShinningStateByDistance(distance);
        }
    }

    // 合并子物体的Mesh  
    private void CombineChildMesh(List<Transform> list2Combine)
    {

    }
    private void InstantiateObstacles()
    {

    }

    private void InstantiateGold()
    {

    }

    /// <summary>  
    /// 把每条数据按分号拆分成障碍物模块名称数组  
    /// </summary>  
    /// <param name="strDatas">数据源</param>  
    /// <returns>每条数据对应的障碍物模块名称数组</returns>  
    public static string[][] GetObstacleModules(string[] strDatas)
    {
        // Splits each entry on ';'. "a;b" gives {"a","b"}, "a;;b" keeps an empty middle name, and
        // an empty entry gives one empty name. A null entry throws NullReferenceException. The
        // result has one row per input entry.
        string[][] ObstacleModules = new string[strDatas.Length][];
        for (int j = 0; j < strDatas.Length; j++)
        {
            string strOriginData = strDatas[j];

            ObstacleModules[j] = strOriginData.Split(";".ToCharArray());

        }
        return ObstacleModules;
    }
    /// <summary>  
    /// 初始化编辑障碍物   
    /// </summary>  
    public void InitObstacleStringData()
    {

    }

    /// <summary>  
    /// 根据障碍物名称  
    /// 重新设置障碍物列表  
    /// </summary>  
    public void InitObstacleTransform()
    {

    }
}
[System.Serializable]
public class CustomArray
{
    public Transform[] Array;
    public CustomArray()
    {
        // The parameterless constructor starts with four empty slots. The indexer throws
        // IndexOutOfRangeException for any index outside Array.
        Array = new Transform[4];
    }
    public CustomArray(int index)
    {
        // index is the number of slots to create, not a position.
        Array = new Transform[index];
    }
    public Transform this[int index]
    {
        get { return Array[index]; }
        set { Array[index] = value; }
    }
    public int Length
    {
        get { return Array.Length; }
    }
}
[System.Serializable]
public class CustomArrayString
{
    public string[] Array;
    public CustomArrayString()
    {
        // Starts with four null strings. Used as an obstacle row, this lets the drawn column range
        // from 0 to 3.
        Array = new string[4];
    }
    public CustomArrayString(int index)
    {
        Array = new string[index];
    }
    public string this[int index]
    {
        get { return Array[index]; }
        set { Array[index] = value; }
    }
    public int Length
    {
        get { return Array.Length; }
    }
}
