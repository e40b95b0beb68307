using UnityEngine;

/// <summary>
/// 障碍物基类
/// </summary> 
public class ObstacleItem : RoadPoolItem
{
}
