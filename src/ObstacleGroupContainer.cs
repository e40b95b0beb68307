using UnityEngine;

/// <summary>
/// 障碍物组容器
/// </summary>
public class ObstacleGroupContainer : RoadPoolItem
{
}
