/*
 * Holds an obstacle's path points and end rotation, and uses them to attach a following obstacle
 * at its end. CreateData records the points found by GetRoadPathPoints in the given prefab's local
 * space. LinkSelf later reads only the last point and the stored rotation.
 */
using System.Collections.Generic;
using UnityEngine;
/// <summary>
/// 障碍物数据 所有障碍物物体都会添加此脚本
/// </summary>
public class ObstacleDefineData : MonoBehaviour
{
    public Vector3[] mLocalPaths;
    public Vector3 mVcRotition;

    #region Editor
    //生成障碍物数据
    public void CreateData(GameObject prefab)
    {
        // 储存所有顶点信息（有序）
        List<Transform> trans = GetRoadPathPoints(transform);

        int len = trans.Count;
        mLocalPaths = new Vector3[len];

        // 根据顶点信息生成数据，点与点之间生成一段路
        for (int i = 0; i < len; i++)
        {
            Vector3 localPath = trans[i].position;
            // Points are stored relative to the prefab root, so they stay valid wherever an
            // instance is placed.
            mLocalPaths[i] = prefab.transform.InverseTransformPoint(localPath);

            if (i >= len - 1)
                mVcRotition = trans[i].rotation.eulerAngles;
        }
    }
    #endregion

    //根据左相对关系 连接自身
    public void LinkSelf(Transform trans)
    {
        //获取障碍物的父对象
        Transform tempTran = trans.parent;
        // Parenting to this obstacle first lets the stored point and rotation be applied in its
        // space. Restoring the original parent afterwards keeps the new world pose. An empty
        // mLocalPaths throws IndexOutOfRangeException on the next line.
        trans.parent = transform;

        Vector3 localPath = mLocalPaths[mLocalPaths.Length - 1];
        trans.position = transform.TransformPoint(localPath);

        trans.localRotation = Quaternion.Euler(mVcRotition);

        trans.parent = tempTran;
        trans.localScale = Vector3.one;
    }

    //获取障碍物的路径
    public static List<Transform> GetRoadPathPoints(Transform kRootTran)
    {
        //路径点列表
        List<Transform> trans = new List<Transform>();
        //栈的使用
        Stack<Transform> stackTrans = new Stack<Transform>();
        stackTrans.Push(kRootTran);

        while (stackTrans.Count > 0)
        {
            Transform transTemp = stackTrans.Pop();

            if (transTemp.gameObject.name.Contains("jumm") || transTemp.gameObject.name.Contains("dumm"))
            {
                trans.Add(transTemp.transform);
            }

            for (int i = 0; i < transTemp.childCount; i++)
            {
                stackTrans.Push(transTemp.GetChild(i));
            }
        }



        // Sorts by name with string comparison, so "jumm10" comes before "jumm2". Because of this
        // sort, the stack's traversal order does not affect the result.
        trans.Sort((Transform x, Transform y) => { return x.name.CompareTo(y.name); });

        return trans;
    }

}
