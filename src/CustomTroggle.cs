/*
 * A two-state switch: assigning IsOn stores the value and shows the On object or the Off object,
 * never both.
 */
using UnityEngine;

public class CustomTroggle : MonoBehaviour
{
	[SerializeField]
	private SoundType mSoundType;

	[SerializeField]
	private GameObject On;

	[SerializeField]
	private GameObject Off;

	private bool mIsOn;

	public bool IsOn
	{
		get
		{
			return mIsOn;
		}
		set
		{
			mIsOn = value;
			UpdateView();
		}
	}

	/// <summary>
	/// Runs on click; flipping IsOn goes through the setter, so the On/Off objects are refreshed.
	/// </summary>
	private void OnClick()
	{
		IsOn = !IsOn;
		UpdateView();
	}

	private void UpdateView()
	{
		On.SetActive(IsOn);
		Off.SetActive(!IsOn);
	}
}
