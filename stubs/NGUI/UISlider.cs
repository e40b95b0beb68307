// Stand-in for the NGUI kit: UISlider, a progress bar (value 0..1 over a background and a
// foreground widget). The bar is not drawn; the value is kept.
using UnityEngine;

public class UISlider : MonoBehaviour
{
	public UIWidget backgroundWidget;
	public UIWidget foregroundWidget;

	[SerializeField] float mValue = 1f;

	public float value
	{
		get { return mValue; }
		set { mValue = Mathf.Clamp01(value); }
	}
}
