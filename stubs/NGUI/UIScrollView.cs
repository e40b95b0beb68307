// Stand-in for the NGUI kit: UIScrollView, a panel whose content is dragged. There is no
// dragging here, so the content only moves when the code moves it; ResetPosition puts the
// panel back where it started.
using UnityEngine;

public class UIScrollView : MonoBehaviour
{
	UIPanel mPanel;
	Vector3 mStartPosition;

	void Awake()
	{
		mStartPosition = transform.localPosition;
	}

	/// <summary>
	/// The panel on this object; the kit requires one, so it is added when missing.
	/// </summary>
	public UIPanel panel
	{
		get
		{
			if (mPanel == null)
			{
				mPanel = GetComponent<UIPanel>();
				if (mPanel == null) mPanel = gameObject.AddComponent<UIPanel>();
			}
			return mPanel;
		}
	}

	public void ResetPosition()
	{
		transform.localPosition = mStartPosition;
	}
}
