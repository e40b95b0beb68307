// Stand-in for the NGUI kit: UIDragScrollView, which passes drags on an item to its scroll
// view. There is no dragging here; items hold the scroll view they belong to.
using UnityEngine;

public class UIDragScrollView : MonoBehaviour
{
	public UIScrollView scrollView;
}
