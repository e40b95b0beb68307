// Stand-in for the NGUI kit: UIPanel, the clipped area its widgets are drawn in. Nothing is
// drawn; the clip region (centre and size) is kept for worldCorners.
using UnityEngine;

public class UIPanel : MonoBehaviour
{
	/// <summary>
	/// Clip centre (x, y) and size (z, w) in the panel's space.
	/// </summary>
	public Vector4 baseClipRegion = Vector4.zero;

	/// <summary>
	/// The clip region's corners in world space: bottom-left, top-left, top-right, bottom-right.
	/// </summary>
	public Vector3[] worldCorners
	{
		get
		{
			float x0 = baseClipRegion.x - 0.5f * baseClipRegion.z;
			float y0 = baseClipRegion.y - 0.5f * baseClipRegion.w;
			float x1 = x0 + baseClipRegion.z;
			float y1 = y0 + baseClipRegion.w;
			Transform t = transform;
			return new Vector3[]
			{
				t.TransformPoint(new Vector3(x0, y0, 0f)),
				t.TransformPoint(new Vector3(x0, y1, 0f)),
				t.TransformPoint(new Vector3(x1, y1, 0f)),
				t.TransformPoint(new Vector3(x1, y0, 0f)),
			};
		}
	}
}
