// Stand-in for the NGUI kit: UIWidget, the base of every drawn element (colour, alpha, size,
// depth). Nothing is drawn; the values are kept for the code that reads them back.
using UnityEngine;

public class UIWidget : MonoBehaviour
{
	[SerializeField] protected Color mColor = Color.white;
	[SerializeField] protected int mWidth = 100;
	[SerializeField] protected int mHeight = 100;
	[SerializeField] protected int mDepth = 0;

	public Color color
	{
		get { return mColor; }
		set { mColor = value; }
	}

	public float alpha
	{
		get { return mColor.a; }
		set { mColor.a = value; }
	}

	public int width
	{
		get { return mWidth; }
		set { mWidth = value; }
	}

	public int height
	{
		get { return mHeight; }
		set { mHeight = value; }
	}

	public int depth
	{
		get { return mDepth; }
		set { mDepth = value; }
	}

	/// <summary>
	/// The texture the widget draws with; only a UITexture has one of its own.
	/// </summary>
	public virtual Texture mainTexture
	{
		get { return null; }
		set { }
	}

	/// <summary>
	/// Corners around the widget's centre (the kit's default pivot), bottom-left first, clockwise.
	/// </summary>
	public Vector3[] localCorners
	{
		get
		{
			float x0 = -0.5f * mWidth, y0 = -0.5f * mHeight, x1 = x0 + mWidth, y1 = y0 + mHeight;
			return new Vector3[] { new Vector3(x0, y0, 0f), new Vector3(x0, y1, 0f), new Vector3(x1, y1, 0f), new Vector3(x1, y0, 0f) };
		}
	}

	/// <summary>
	/// Marks the widget for redrawing; nothing is drawn here, so there is nothing to rebuild.
	/// </summary>
	public void Invalidate(bool includeChildren)
	{
	}

	/// <summary>
	/// Rounds the position to whole pixels and the scale to plus or minus one, as the kit does.
	/// </summary>
	public virtual void MakePixelPerfect()
	{
		Vector3 pos = transform.localPosition;
		pos.x = Mathf.Round(pos.x);
		pos.y = Mathf.Round(pos.y);
		pos.z = Mathf.Round(pos.z);
		transform.localPosition = pos;

		Vector3 ls = transform.localScale;
		transform.localScale = new Vector3(Mathf.Sign(ls.x), Mathf.Sign(ls.y), 1f);
	}
}
