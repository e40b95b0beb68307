/*
 * Lays the child road pieces end to end, in edit mode and at runtime. Children are sorted by name,
 * the first is placed at the origin with no rotation, and each TrackpieceDefinedData piece moves
 * the next one to the last point of its own path. Update reruns the chain only when the child
 * count changes, so moving or renaming a child without adding or removing one does not relink.
 */
using UnityEngine;
using System.Collections.Generic;


[ExecuteInEditMode]
public class LinkRoadContainer : MonoBehaviour {
    
	private int m_iCurrentRoadCount;

	void Awake () 
    {
		LinkContainer();
	}

    void Update()
    {
		if (transform.childCount != m_iCurrentRoadCount) {
			LinkContainer();
		}
    }

	private void LinkContainer()
	{
		m_iCurrentRoadCount = transform.childCount;
		List<Transform> kList = new List<Transform> ();

		for(int i = 0; i < transform.childCount; i++) {
			kList.Add(transform.GetChild(i));
		}

		// The name order, not the hierarchy order, decides the chain. Because this is a string
		// comparison, "Road10" sorts before "Road2".
		kList.Sort ((Transform x, Transform y) => {
			return x.name.CompareTo(y.name);
		});
		
		if (kList.Count > 0) {
			//------------第一个位置处理
			Transform kTransform = kList[0];
            kTransform.position = Vector3.zero;
			kTransform.rotation = Quaternion.identity;

			if (kList.Count > 1) {
				//------------第2-n个位置处理
				for(int i=0; i<kList.Count-1; ++i) {
					TrackpieceDefinedData kTpd = kList[i].GetComponent<TrackpieceDefinedData>();
					if (kTpd!=null) {
						// Each link places the next piece relative to the piece just placed, so
						// the loop must run in sorted order.
						kTpd.LinkSelf(kList[i+1]);
					}
					else {
						Debug.LogError("路段预制必须包含TrackpieceDefineData脚本");
					}
				}
			}
		}
	}
}
