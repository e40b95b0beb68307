/*
 * Road piece whose path is a list of local points. It places the next piece at its last point,
 * turns a distance along the path into a local position, and walks a mover through the path in
 * world space using the path index kept in TrackPiece. IsAllowUse advances that index. GetForward
 * and GetCurrentMoveDistance read it and need it below the point count. The total length is worked
 * out once in Awake.
 */
using System;
using UnityEngine;

public class TrackpieceDefinedData : TrackPiece {//格的数据结构
    
    public Vector3[] mLocalPaths;
    private float m_dLength;

    public override void Awake()
    {
        base.Awake();
        // Computed only here, so later changes to mLocalPaths do not change RoadLength.
        m_dLength = GetTotalPathLength();
    }

    /// <summary>
    /// 连接所有的Road
    /// </summary>
    /// <param name="trans">Trans，当前Road的Transform.</param>
	public void LinkSelf(Transform trans)
	{
		//将本对象和下一个对象连接
		Vector3 kNextRoadDataStartPos = mLocalPaths[mLocalPaths.Length-1]; //本对象（Road）的最后一个位置，就是下一个对象的起始位置
        // Uses the transform cached in Awake, which must have run. Only the position follows the
        // path; the next piece's local rotation is reset rather than matched to the direction of
        // the last segment.
        trans.position = m_kCacheTransform.TransformPoint(kNextRoadDataStartPos);
		trans.localRotation = Quaternion.identity;
		trans.localScale = Vector3.one;
	}

    public Vector3 GetVecs(int index)
    {
        // Caches the transform lazily, so gizmo drawing in the editor works before Awake has run.
        if (m_kCacheTransform == null)
        {
            m_kCacheTransform = transform;
        }
        return m_kCacheTransform.TransformPoint(mLocalPaths[index]);
    }

    void OnDrawGizmos()
    {
        for (int i = 0; i < mLocalPaths.Length - 1; ++i)
        {
            // Alternating colours mark where segments meet. Each line is drawn 1 unit above the
            // path.
            Color kColor = (i % 2 != 0) ? Color.green : Color.red;
            Gizmos.color = kColor;
            Gizmos.DrawLine(GetVecs(i) + Vector3.up * 1, GetVecs(i + 1) + Vector3.up * 1);
        }
    }

	/// <summary>
	/// 参数dis是距离投影长度，也是移动的投影路程，该方法获取的是在当前road里面的线路方向向量和方向距离向量上的坐标
	/// 这个距离dis是到出了这个Road之后的距离，但方向向量和本身Road里面是一样的
	/// </summary>
	/// <returns>The local position.</returns>
	/// <param name="dis">Dis.</param>
	/// <param name="dir">Dir： out 方向向量.</param>
	public Vector3 GetLocalPosByDistance(float dis, out Vector3 dir)
	{
		dir = Vector3.zero;
		Vector3 kFormerPos = mLocalPaths[0];
		// Walks the segments, taking each segment's length off dis. For example, with points
		// (0,0,0), (0,0,10), (0,0,20) and dis 15, the first segment uses 10 and the result is
		// (0,0,15) heading +z. A negative dis gives a point before the start.
		for (int i = 1; i < mLocalPaths.Length; ++i) {
			Vector3 kNextPos = mLocalPaths[i];
			// 计算方向距离
			float dPieceDistance = Vector3.Distance(kFormerPos, kNextPos);
			// 如果需要走得距离更小或相等,则剩下不足一个方向距离的路程(dis)还是在方向距离之内,直接走
			if (dis <= dPieceDistance) {
				dir = (kNextPos - kFormerPos).normalized;
				return kFormerPos + dir * dis;
			}
			
			// 如果需要走得距离更大, 则需要计算下一个路径节点
			dis -= dPieceDistance;
			kFormerPos = kNextPos;
			
			//已经到最后一个位置了,就停留
			if(i >= (mLocalPaths.Length - 1))
			{
				// Past the end, the last point is returned and dir stays zero.
				return kNextPos;
			}
		}

		// Only reached when the path has fewer than two points.
		return Vector3.zero;
	}

	public bool IsCurrentTrackNeedToClear(float ClearZ)
	{
		bool b = IsCurrentRoadPoolItemNeed2Clear(ClearZ, this);
		return b;
	}

	// 该方法保证所有生成的对象都在清理范围内
	private bool IsCurrentRoadPoolItemNeed2Clear(float ClearZ, RoadPoolItem kPoolItem) {
		// An item at or below ClearZ blocks clearing. The piece counts as clearable only when it
		// and every descendant have z greater than ClearZ.
		if (kPoolItem.transform.position.z <= ClearZ) {
			return false;
		}
		int iIndex, iLen;
		for (iIndex = kPoolItem.Children.Count, iLen = 0; iLen < iIndex; ++iLen) {
			if (!IsCurrentRoadPoolItemNeed2Clear (ClearZ, kPoolItem.Children [iLen])) {
				return false;
			}
		}
		return true;
	}



	/// <summary>
	/// 获取该段路段的总长度
	/// </summary>
	/// <returns>The total path length.</returns>
	private float GetTotalPathLength()
	{
		float fLength = 0;
		for(int i = 0; i < mLocalPaths.Length; i++)
		{
			// On the last point, next equals i and adds zero, so the sum covers exactly length-1
			// segments. For example, points at 0, 3 and 7 on one axis sum to 7.
			int next = Mathf.Min(mLocalPaths.Length- 1, i+1);
			fLength += Vector3.Distance(mLocalPaths[i],mLocalPaths[next]);
		}
		return fLength;
	}
	
	public float RoadLength
	{
		get {return m_dLength;}
	}
    /// <summary>
    /// 更新路径的索引
    /// </summary>
    /// <returns>The path index.</returns>
    /// <param name="pos"></param>
    /// <param name="stepDistance"></param>
    private int UpdatePathIndex(ref float stepDistance,ref Vector3 pos)
    {
        int length = mLocalPaths.Length;
        // Uses up the step point by point. While the next world point is closer than the distance
        // left, the mover jumps to it and the rest carries over through both ref arguments. For
        // example, a pos 2 units from point mPathIndex with a step of 5 moves onto that point,
        // leaves 3, and checks the following point.
        while(mPathIndex < length)
        {
            Vector3 newPos = GetVecs(mPathIndex);
            float dis = Vector3.Distance(newPos,pos);
            // An exactly equal distance stops before the point, so the mover does not reach it in
            // this call.
            if(dis >= stepDistance)
                break;
            stepDistance = stepDistance - dis;
            pos = newPos;
            mPathIndex++;
        }
        return mPathIndex;
    }

    /// <summary>
    /// 更新路径索引，并判断是否仍在本路段内
    /// </summary>
    /// <returns><c>true</c>, if allow use was ised, <c>false</c> otherwise.</returns>
    /// <param name="pos">Position.</param>
    public bool IsAllowUse(ref float stepDistance,ref Vector3 pos)
    {
        mPathIndex = UpdatePathIndex(ref stepDistance,ref pos);
        // False once the index passes the last point, which means the remaining step belongs to
        // the next piece.
        return mPathIndex < mLocalPaths.Length;
    }

    public Vector3 GetForward()
    {
        // Needs mPathIndex between 1 and the point count minus 1. InitSelf sets it to 1.
        Vector3 pos1 = GetVecs(mPathIndex-1);
        Vector3 pos2 = GetVecs(mPathIndex);
        Vector3 dir = pos2 - pos1;
        dir.Normalize();
        return dir;
    }
    
    public float GetCurrentMoveDistance(int endIndex, Vector3 targetPos, Vector3 currentPos)
    {
        // Adds the distance from currentPos to point mPathIndex, then each segment up to
        // endIndex-1, then the distance on to targetPos. When endIndex is at or below
        // mPathIndex+1, the loop is skipped and the result is currentPos to point mPathIndex to
        // targetPos.
        float distance = Vector3.Distance(currentPos, GetVecs(mPathIndex));
        int i = 0;
        for (i = mPathIndex; i < endIndex - 1; i++)
        {
            distance += Vector3.Distance(GetVecs(i), GetVecs(i + 1));
        }
        distance += Vector3.Distance(GetVecs(i), targetPos);
        return distance;
    }
}
