// Stand-in for the NGUI kit: UIInput, a text field. Typing is the code or a test setting value;
// the label shows the value, or defaultText while it is empty.
using UnityEngine;

public class UIInput : MonoBehaviour
{
	public UILabel label;

	/// <summary>
	/// Most characters the value keeps; 0 for no limit.
	/// </summary>
	public int characterLimit = 0;

	[SerializeField] string mValue = "";
	[SerializeField] string mDefaultText = "";

	public string value
	{
		get { return mValue; }
		set
		{
			string text = value ?? "";
			if (characterLimit > 0 && text.Length > characterLimit) text = text.Substring(0, characterLimit);
			mValue = text;
			UpdateLabel();
		}
	}

	public string defaultText
	{
		get { return mDefaultText; }
		set
		{
			mDefaultText = value ?? "";
			UpdateLabel();
		}
	}

	void UpdateLabel()
	{
		if (label != null) label.text = string.IsNullOrEmpty(mValue) ? mDefaultText : mValue;
	}
}
