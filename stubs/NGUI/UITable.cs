// Stand-in for the NGUI kit: UITable, which lays its active children out in columns (0: one
// row), each cell as wide and tall as the largest widget bounds in its column and row.
using System.Collections.Generic;
using UnityEngine;

public class UITable : MonoBehaviour
{
	public int columns = 0;

	protected virtual void Start()
	{
		Reposition();
		enabled = false;
	}

	/// <summary>
	/// Lays the children out from the table's origin, left to right then downwards, each placed
	/// by the top-left of its widget bounds.
	/// </summary>
	public void Reposition()
	{
		Transform myTrans = transform;
		List<Transform> children = new List<Transform>();
		for (int i = 0; i < myTrans.childCount; ++i)
		{
			Transform t = myTrans.GetChild(i);
			if (t.gameObject.activeSelf) children.Add(t);
		}
		if (children.Count == 0) return;

		int perRow = columns > 0 ? columns : children.Count;
		int rowCount = (children.Count + perRow - 1) / perRow;
		Vector3[] mins = new Vector3[children.Count];
		Vector3[] maxs = new Vector3[children.Count];
		float[] colWidth = new float[perRow];
		float[] rowHeight = new float[rowCount];
		for (int i = 0; i < children.Count; ++i)
		{
			Bounds b = NGUIMath.CalculateRelativeWidgetBounds(children[i]);
			Vector3 scale = children[i].localScale;
			mins[i] = Vector3.Scale(b.min, scale);
			maxs[i] = Vector3.Scale(b.max, scale);
			int c = i % perRow;
			int r = i / perRow;
			colWidth[c] = Mathf.Max(colWidth[c], maxs[i].x - mins[i].x);
			rowHeight[r] = Mathf.Max(rowHeight[r], maxs[i].y - mins[i].y);
		}

		float y = 0f;
		for (int r = 0; r < rowCount; ++r)
		{
			float x = 0f;
			for (int c = 0; c < perRow; ++c)
			{
				int i = r * perRow + c;
				if (i >= children.Count) break;
				Vector3 pos = children[i].localPosition;
				pos.x = x - mins[i].x;
				pos.y = y - maxs[i].y;
				children[i].localPosition = pos;
				x += colWidth[c];
			}
			y -= rowHeight[r];
		}
	}
}
