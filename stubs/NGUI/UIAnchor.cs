// Stand-in for the NGUI kit: UIAnchor, which pins an object to a side of the screen seen by
// uiCamera. The screen is not laid out here; the camera is kept.
using UnityEngine;

public class UIAnchor : MonoBehaviour
{
	public Camera uiCamera = null;
}
