// Stand-in for the NGUI kit: NGUIMath (CalculateRelativeWidgetBounds, the box around the
// widgets under an object in that object's space).
using UnityEngine;

public static class NGUIMath
{
	/// <summary>
	/// The bounds of the active widgets at and under trans, in trans's local space; an empty box
	/// at the origin when there are none.
	/// </summary>
	public static Bounds CalculateRelativeWidgetBounds(Transform trans)
	{
		if (trans == null) return new Bounds(Vector3.zero, Vector3.zero);

		bool isSet = false;
		Bounds b = new Bounds(Vector3.zero, Vector3.zero);
		UIWidget[] widgets = trans.GetComponentsInChildren<UIWidget>();
		for (int i = 0; i < widgets.Length; ++i)
		{
			UIWidget w = widgets[i];
			if (!w.enabled) continue;

			Vector3[] corners = w.localCorners;
			for (int j = 0; j < 4; ++j)
			{
				Vector3 v = trans.InverseTransformPoint(w.transform.TransformPoint(corners[j]));
				if (isSet)
				{
					b.Encapsulate(v);
				}
				else
				{
					isSet = true;
					b = new Bounds(v, Vector3.zero);
				}
			}
		}
		return b;
	}
}
