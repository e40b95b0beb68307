// Stand-in for the NGUI kit: SpringPanel, which springs a dragged panel back into place.
// There is no dragging here; a page only holds it.
using UnityEngine;

public class SpringPanel : MonoBehaviour
{
}
