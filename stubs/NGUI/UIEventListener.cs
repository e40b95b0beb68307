// Stand-in for the NGUI kit: UIEventListener, the per-object click handler. A click is the
// kit's "OnClick" message sent to the object; this calls onClick with that object.
using UnityEngine;

public class UIEventListener : MonoBehaviour
{
	public delegate void VoidDelegate(GameObject go);

	public VoidDelegate onClick;

	public delegate void BoolDelegate(GameObject go, bool state);

	/// <summary>
	/// The kit's "OnPress" message: true when the press starts, false when it ends.
	/// </summary>
	public BoolDelegate onPress;

	/// <summary>
	/// The sound this game's copy of the kit keeps for the object's click.
	/// </summary>
	public Sound kSound;

	/// <summary>
	/// A disabled collider takes no clicks, as in the kit.
	/// </summary>
	bool isColliderEnabled
	{
		get
		{
			Collider c = GetComponent<Collider>();
			return c == null || c.enabled;
		}
	}

	void OnClick()
	{
		if (isColliderEnabled && onClick != null) onClick(gameObject);
	}

	void OnPress(bool isPressed)
	{
		if (isColliderEnabled && onPress != null) onPress(gameObject, isPressed);
	}

	/// <summary>
	/// The listener of the object, added on first use.
	/// </summary>
	public static UIEventListener Get(GameObject go)
	{
		UIEventListener listener = go.GetComponent<UIEventListener>();
		if (listener == null) listener = go.AddComponent<UIEventListener>();
		return listener;
	}
}
