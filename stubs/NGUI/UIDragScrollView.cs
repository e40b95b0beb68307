// Stand-in for the NGUI kit: UIDragScrollView, which passes drags on an item to its scroll
// view. There is no dragging here; items hold the scroll view they belong to.
using UnityEngine;

public class UIDragScrollView : MonoBehaviour
{
	/// <summary>
	/// The scroll view is a parent of the item, set by the code that lays the items out; it is
	/// not a part of the item for a placeholder's blank art to fill.
	/// </summary>
	[System.NonSerialized] public UIScrollView scrollView;
}
