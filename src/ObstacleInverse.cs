/*
 * Mirrors a single obstacle prefab. During play, after the base spawn handling runs, it takes the
 * named prefab from the pool and parents it with local scale (-1, 1, 1), which flips it along the
 * local X axis.
 */
using UnityEngine;

/// <summary>
/// 该类用于处理障碍方向的相反
/// </summary>
[ExecuteInEditMode]
public class ObstacleInverse : RoadPoolItem
{
    //障碍物预制模块名称
    [SerializeField]
    string m_strObstacleMoudle;
    private void Awake()
    {
    }
    public override void OnSpawnRoadPoolItem(TrackPiece kBelongTrackPiece, RoadPoolItem kParent)
    {
        base.OnSpawnRoadPoolItem(kBelongTrackPiece, kParent);

        if (Application.isPlaying)
        {
            //生成障碍物对象
            RoadPoolItem kRoadPoolItem = RoadPackage.GenerateItem<RoadPoolItem>(m_strObstacleMoudle, this.m_kBelongTrackPiece, this);
            Transform t = kRoadPoolItem.transform;
            //设置障碍物属性
            t.parent = transform;
            t.localPosition = Vector3.zero;
            t.localScale = new Vector3(-1, 1, 1);
            t.localRotation = Quaternion.identity;
        }
    }
}
