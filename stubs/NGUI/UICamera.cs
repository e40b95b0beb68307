// Stand-in for the NGUI kit: UICamera, the camera the interface is seen through
// (cachedCamera). Touches do not come through it: a click is the "OnClick" message sent to the
// clicked object.
using UnityEngine;

public class UICamera : MonoBehaviour
{
	Camera mCam;

	/// <summary>
	/// The camera on this object; the kit requires one, so it is added when missing.
	/// </summary>
	public Camera cachedCamera
	{
		get
		{
			if (mCam == null)
			{
				mCam = GetComponent<Camera>();
				if (mCam == null) mCam = gameObject.AddComponent<Camera>();
			}
			return mCam;
		}
	}
}
