// Stand-in for the NGUI kit: UISprite, a widget drawing one sprite of an atlas (sprite name,
// atlas, fill amount). No atlas art exists, so the size stays what was set.
using UnityEngine;

public class UISprite : UIWidget
{
	/// <summary>
	/// An atlas is an asset, not a part of the sprite, so a placeholder's blank art does not
	/// hang one under each sprite; the code sets it.
	/// </summary>
	[System.NonSerialized] UIAtlas mAtlas;
	[SerializeField] string mSpriteName = "";
	[SerializeField] float mFillAmount = 1f;

	public UIAtlas atlas
	{
		get { return mAtlas; }
		set { mAtlas = value; }
	}

	/// <summary>
	/// A null name is kept as an empty one, as the kit does.
	/// </summary>
	public string spriteName
	{
		get { return mSpriteName; }
		set { mSpriteName = value ?? ""; }
	}

	/// <summary>
	/// The filled part, clamped to 0..1.
	/// </summary>
	public float fillAmount
	{
		get { return mFillAmount; }
		set { mFillAmount = Mathf.Clamp01(value); }
	}
}
