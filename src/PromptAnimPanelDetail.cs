/*
 * Binds the prompt-animation panel's NGUI components to public fields so other code can reach its
 * pop-ups through direct references. Init runs the base setup and then FillUIData. FillUIData
 * looks up each field that is still null by the name of a child object, searching from this
 * component's gameObject. Several fields share one object name, such as PopupCollectLetter,
 * because a label or sprite and its alpha, scale or position tweens are separate components on the
 * same node. Fields already assigned, for example in the Inspector, are kept as they are.
 */
using UnityEngine;

public class PromptAnimPanelDetail : BaseSubUI
{
	public UIPanel UIPanel_PromptAnimPanel;

	public PromptAnimPanel PromptAnimPanel_PromptAnimPanel;

	public UILabel UILabel_PopupCollectLetter;

	public TweenAlpha TweenAlpha_PopupCollectLetter;

	public TweenScale TweenScale_PopupCollectLetter;

	public UIGrid UIGrid_LetterGrid;

	public UISprite UISprite_PopupTask;

	public TweenAlpha TweenAlpha_PopupTask;

	public TweenScale TweenScale_PopupTask;

	public UISprite UISprite_PopupHighScore;

	public TweenAlpha TweenAlpha_PopupHighScore;

	public TweenScale TweenScale_PopupHighScore;

	public UISprite UISprite_PopupGetProp;

	public TweenPosition TweenPosition_PopupGetProp;

	public UILabel UILabel_PopUpGetPropLabel;

	public UISprite UISprite_PopupGetReward;

	public TweenAlpha TweenAlpha_PopupGetReward;

	public TweenScale TweenScale_PopupGetReward;

	public UILabel UILabel_PopUpGetRewardLabel;

	public TweenAlpha TweenAlpha_PopUpGetRewardLabel;

	public UISprite UISprite_PopupGetItem;

	public TweenPosition TweenPosition_PopupGetItem;

	public TweenScale TweenScale_PopupGetItem;

	public UILabel UILabel_PopUpGetItemLabel;

	/// <summary>
	/// Lookups happen on every Init call, but FillUIData skips fields that are not null, so calling
	/// Init again keeps references already found.
	/// </summary>
	public override void Init()
	{
		base.Init();

		FillUIData();
	}

	/// <summary>
	/// Each block looks up its field only when it is null. Because UnityEngine.Object overloads ==,
	/// a component that has been destroyed also compares equal to null here and is fetched again by
	/// name. No block reads another field, so their order does not matter.
	/// </summary>
	public override void FillUIData()
	{
		if (UIPanel_PromptAnimPanel == null)
		{
			// The panel node is named PromptAnimPanel, and the next block uses the same name to
			// fetch the PromptAnimPanel script from that node.
			UIPanel_PromptAnimPanel = NGUIUtils.FindUIObject<UIPanel>(gameObject, "PromptAnimPanel");
		}

		if (PromptAnimPanel_PromptAnimPanel == null)
		{
			PromptAnimPanel_PromptAnimPanel = NGUIUtils.FindUIObject<PromptAnimPanel>(gameObject, "PromptAnimPanel");
		}

		if (UILabel_PopupCollectLetter == null)
		{
			// Three fields are read from the PopupCollectLetter node: the label and its alpha and
			// scale tweens.
			UILabel_PopupCollectLetter = NGUIUtils.FindUIObject<UILabel>(gameObject, "PopupCollectLetter");
		}

		if (TweenAlpha_PopupCollectLetter == null)
		{
			TweenAlpha_PopupCollectLetter = NGUIUtils.FindUIObject<TweenAlpha>(gameObject, "PopupCollectLetter");
		}

		if (TweenScale_PopupCollectLetter == null)
		{
			TweenScale_PopupCollectLetter = NGUIUtils.FindUIObject<TweenScale>(gameObject, "PopupCollectLetter");
		}

		if (UIGrid_LetterGrid == null)
		{
			UIGrid_LetterGrid = NGUIUtils.FindUIObject<UIGrid>(gameObject, "LetterGrid");
		}

		if (UISprite_PopupTask == null)
		{
			UISprite_PopupTask = NGUIUtils.FindUIObject<UISprite>(gameObject, "PopupTask");
		}

		if (TweenAlpha_PopupTask == null)
		{
			TweenAlpha_PopupTask = NGUIUtils.FindUIObject<TweenAlpha>(gameObject, "PopupTask");
		}

		if (TweenScale_PopupTask == null)
		{
			TweenScale_PopupTask = NGUIUtils.FindUIObject<TweenScale>(gameObject, "PopupTask");
		}

		if (UISprite_PopupHighScore == null)
		{
			UISprite_PopupHighScore = NGUIUtils.FindUIObject<UISprite>(gameObject, "PopupHighScore");
		}

		if (TweenAlpha_PopupHighScore == null)
		{
			TweenAlpha_PopupHighScore = NGUIUtils.FindUIObject<TweenAlpha>(gameObject, "PopupHighScore");
		}

		if (TweenScale_PopupHighScore == null)
		{
			TweenScale_PopupHighScore = NGUIUtils.FindUIObject<TweenScale>(gameObject, "PopupHighScore");
		}

		if (UISprite_PopupGetProp == null)
		{
			UISprite_PopupGetProp = NGUIUtils.FindUIObject<UISprite>(gameObject, "PopupGetProp");
		}

		if (TweenPosition_PopupGetProp == null)
		{
			// The get-prop pop-up has a position tween rather than alpha and scale tweens, and its
			// text is in a separate PopUpGetPropLabel node.
			TweenPosition_PopupGetProp = NGUIUtils.FindUIObject<TweenPosition>(gameObject, "PopupGetProp");
		}

		if (UILabel_PopUpGetPropLabel == null)
		{
			UILabel_PopUpGetPropLabel = NGUIUtils.FindUIObject<UILabel>(gameObject, "PopUpGetPropLabel");
		}

		if (UISprite_PopupGetReward == null)
		{
			UISprite_PopupGetReward = NGUIUtils.FindUIObject<UISprite>(gameObject, "PopupGetReward");
		}

		if (TweenAlpha_PopupGetReward == null)
		{
			TweenAlpha_PopupGetReward = NGUIUtils.FindUIObject<TweenAlpha>(gameObject, "PopupGetReward");
		}

		if (TweenScale_PopupGetReward == null)
		{
			TweenScale_PopupGetReward = NGUIUtils.FindUIObject<TweenScale>(gameObject, "PopupGetReward");
		}

		if (UILabel_PopUpGetRewardLabel == null)
		{
			// The reward label has its own alpha tween, which the next block fetches from the same
			// PopUpGetRewardLabel node.
			UILabel_PopUpGetRewardLabel = NGUIUtils.FindUIObject<UILabel>(gameObject, "PopUpGetRewardLabel");
		}

		if (TweenAlpha_PopUpGetRewardLabel == null)
		{
			TweenAlpha_PopUpGetRewardLabel = NGUIUtils.FindUIObject<TweenAlpha>(gameObject, "PopUpGetRewardLabel");
		}

		if (UISprite_PopupGetItem == null)
		{
			UISprite_PopupGetItem = NGUIUtils.FindUIObject<UISprite>(gameObject, "PopupGetItem");
		}

		if (TweenPosition_PopupGetItem == null)
		{
			// The get-item pop-up pairs a position tween with a scale tween, both on the
			// PopupGetItem node.
			TweenPosition_PopupGetItem = NGUIUtils.FindUIObject<TweenPosition>(gameObject, "PopupGetItem");
		}

		if (TweenScale_PopupGetItem == null)
		{
			TweenScale_PopupGetItem = NGUIUtils.FindUIObject<TweenScale>(gameObject, "PopupGetItem");
		}

		if (UILabel_PopUpGetItemLabel == null)
		{
			UILabel_PopUpGetItemLabel = NGUIUtils.FindUIObject<UILabel>(gameObject, "PopUpGetItemLabel");
		}
	}
}
