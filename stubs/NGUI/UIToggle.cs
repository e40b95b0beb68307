// Stand-in for the NGUI kit: UIToggle, a check box or tab. A click (the kit's "OnClick"
// message) flips it; toggles sharing a group number other than 0 act as radio buttons, one on
// at a time.
using System.Collections.Generic;
using UnityEngine;

public class UIToggle : MonoBehaviour
{
	static List<UIToggle> list = new List<UIToggle>();

	public int group = 0;

	[SerializeField] bool mIsActive = false;

	/// <summary>
	/// Switching one toggle of a group on switches the others of that group off; the last one on
	/// in a group cannot be switched off.
	/// </summary>
	public bool value
	{
		get { return mIsActive; }
		set
		{
			if (group == 0 || value) Set(value);
		}
	}

	void OnEnable()
	{
		list.Add(this);
	}

	void OnDisable()
	{
		list.Remove(this);
	}

	void OnClick()
	{
		Collider c = GetComponent<Collider>();
		if (enabled && (c == null || c.enabled)) value = !value;
	}

	void Set(bool state)
	{
		if (mIsActive == state) return;
		if (group != 0 && state)
		{
			for (int i = 0; i < list.Count; ++i)
			{
				UIToggle other = list[i];
				if (other != this && other.group == group) other.Set(false);
			}
		}
		mIsActive = state;
	}
}
