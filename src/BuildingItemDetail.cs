/*
 * Wires up one building item. This covers the root widget and BuildingItem controller, and a
 * centered base sprite and root object. On the left are a grid of five building sprites and a
 * second grid of five select sprites. On the right are a cannot-upgrade button with its cost, an
 * owned count, a max marker, and a can-upgrade button panel with a guide finger, cost and free
 * label. Init runs the base setup and then FillUIData, which looks up every field still null by
 * name under this game object, so fields set earlier are kept.
 */
using UnityEngine;

public class BuildingItemDetail : BaseSubUI
{
	public UIWidget UIWidget_BuildingItem;

	public BuildingItem BuildingItem_BuildingItem;

	public UIAnchor UIAnchor_Anchor_Center;

	public UISprite UISprite_BaseSprite;

	public UIWidget UIWidget_rootObj;

	public UIAnchor UIAnchor_Anchor_Left;

	public UIGrid UIGrid_BuildingGrid;

	public UISprite UISprite_Building1;

	public UISprite UISprite_Building2;

	public UISprite UISprite_Building3;

	public UISprite UISprite_Building4;

	public UISprite UISprite_Building5;

	public UIGrid UIGrid_SelectGrid;

	public UISprite UISprite_Select1;

	public UISprite UISprite_Select2;

	public UISprite UISprite_Select3;

	public UISprite UISprite_Select4;

	public UISprite UISprite_Select5;

	public UIAnchor UIAnchor_Anchor_Right;

	public UISprite UISprite_CannotUpLevelButton;

	public UIButtonScale UIButtonScale_CannotUpLevelButton;

	public UILabel UILabel_CannotUpCostValue;

	public UISprite UISprite_CannotUpLevelCostIcon;

	public UILabel UILabel_OwnNum;

	public UISprite UISprite_AlreadyMax;

	public UIPanel UIPanel_CanLevelUpButtonPanel;

	public UISprite UISprite_GuideFinger;

	public TweenPosition TweenPosition_GuideFinger;

	public UISprite UISprite_CanUpLevelButton;

	public UILabel UILabel_CanUpCostValue;

	public UISprite UISprite_CanUpLevelCostIcon;

	public UILabel UILabel_Free;

	public BuildingItemDetail()
	{
	}

	public override void Init()
	{
		base.Init();
		this.FillUIData();
	}

	/// <summary>
	/// A second call does no lookups for fields found on the first pass and retries only those
	/// still null.
	/// </summary>
	public override void FillUIData()
	{
		if (this.UIWidget_BuildingItem == null)
		{
			// The root widget and the BuildingItem controller share the name BuildingItem and
			// differ only in the component type requested.
			this.UIWidget_BuildingItem = NGUIUtils.FindUIObject<UIWidget>(base.gameObject, "BuildingItem");
		}
		if (this.BuildingItem_BuildingItem == null)
		{
			this.BuildingItem_BuildingItem = NGUIUtils.FindUIObject<BuildingItem>(base.gameObject, "BuildingItem");
		}
		if (this.UIAnchor_Anchor_Center == null)
		{
			this.UIAnchor_Anchor_Center = NGUIUtils.FindUIObject<UIAnchor>(base.gameObject, "Anchor_Center");
		}
		if (this.UISprite_BaseSprite == null)
		{
			this.UISprite_BaseSprite = NGUIUtils.FindUIObject<UISprite>(base.gameObject, "BaseSprite");
		}
		if (this.UIWidget_rootObj == null)
		{
			this.UIWidget_rootObj = NGUIUtils.FindUIObject<UIWidget>(base.gameObject, "rootObj");
		}
		if (this.UIAnchor_Anchor_Left == null)
		{
			this.UIAnchor_Anchor_Left = NGUIUtils.FindUIObject<UIAnchor>(base.gameObject, "Anchor_Left");
		}
		if (this.UIGrid_BuildingGrid == null)
		{
			this.UIGrid_BuildingGrid = NGUIUtils.FindUIObject<UIGrid>(base.gameObject, "BuildingGrid");
		}
		// The five building sprites are separate fields, Building1 to Building5, so adding a sixth
		// means a new field and a new lookup rather than a loop change.
		if (this.UISprite_Building1 == null)
		{
			this.UISprite_Building1 = NGUIUtils.FindUIObject<UISprite>(base.gameObject, "Building1");
		}
		if (this.UISprite_Building2 == null)
		{
			this.UISprite_Building2 = NGUIUtils.FindUIObject<UISprite>(base.gameObject, "Building2");
		}
		if (this.UISprite_Building3 == null)
		{
			this.UISprite_Building3 = NGUIUtils.FindUIObject<UISprite>(base.gameObject, "Building3");
		}
		if (this.UISprite_Building4 == null)
		{
			this.UISprite_Building4 = NGUIUtils.FindUIObject<UISprite>(base.gameObject, "Building4");
		}
		if (this.UISprite_Building5 == null)
		{
			this.UISprite_Building5 = NGUIUtils.FindUIObject<UISprite>(base.gameObject, "Building5");
		}
		if (this.UIGrid_SelectGrid == null)
		{
			this.UIGrid_SelectGrid = NGUIUtils.FindUIObject<UIGrid>(base.gameObject, "SelectGrid");
		}
		// Select1 to Select5 follow the same numbering as the building sprites but live in a
		// separate grid field.
		if (this.UISprite_Select1 == null)
		{
			this.UISprite_Select1 = NGUIUtils.FindUIObject<UISprite>(base.gameObject, "Select1");
		}
		if (this.UISprite_Select2 == null)
		{
			this.UISprite_Select2 = NGUIUtils.FindUIObject<UISprite>(base.gameObject, "Select2");
		}
		if (this.UISprite_Select3 == null)
		{
			this.UISprite_Select3 = NGUIUtils.FindUIObject<UISprite>(base.gameObject, "Select3");
		}
		if (this.UISprite_Select4 == null)
		{
			this.UISprite_Select4 = NGUIUtils.FindUIObject<UISprite>(base.gameObject, "Select4");
		}
		if (this.UISprite_Select5 == null)
		{
			this.UISprite_Select5 = NGUIUtils.FindUIObject<UISprite>(base.gameObject, "Select5");
		}
		if (this.UIAnchor_Anchor_Right == null)
		{
			this.UIAnchor_Anchor_Right = NGUIUtils.FindUIObject<UIAnchor>(base.gameObject, "Anchor_Right");
		}
		// The cannot-upgrade button has a sprite and a button-scale component fetched by the same
		// name, with its own cost label and icon kept apart from the can-upgrade ones.
		if (this.UISprite_CannotUpLevelButton == null)
		{
			this.UISprite_CannotUpLevelButton = NGUIUtils.FindUIObject<UISprite>(base.gameObject, "CannotUpLevelButton");
		}
		if (this.UIButtonScale_CannotUpLevelButton == null)
		{
			this.UIButtonScale_CannotUpLevelButton = NGUIUtils.FindUIObject<UIButtonScale>(base.gameObject, "CannotUpLevelButton");
		}
		if (this.UILabel_CannotUpCostValue == null)
		{
			this.UILabel_CannotUpCostValue = NGUIUtils.FindUIObject<UILabel>(base.gameObject, "CannotUpCostValue");
		}
		if (this.UISprite_CannotUpLevelCostIcon == null)
		{
			this.UISprite_CannotUpLevelCostIcon = NGUIUtils.FindUIObject<UISprite>(base.gameObject, "CannotUpLevelCostIcon");
		}
		if (this.UILabel_OwnNum == null)
		{
			this.UILabel_OwnNum = NGUIUtils.FindUIObject<UILabel>(base.gameObject, "OwnNum");
		}
		if (this.UISprite_AlreadyMax == null)
		{
			this.UISprite_AlreadyMax = NGUIUtils.FindUIObject<UISprite>(base.gameObject, "AlreadyMax");
		}
		// The can-level-up button has its own UIPanel field, while the cannot-upgrade button is
		// looked up without one.
		if (this.UIPanel_CanLevelUpButtonPanel == null)
		{
			this.UIPanel_CanLevelUpButtonPanel = NGUIUtils.FindUIObject<UIPanel>(base.gameObject, "CanLevelUpButtonPanel");
		}
		if (this.UISprite_GuideFinger == null)
		{
			// The guide finger is found both as a sprite and as a TweenPosition, NGUI's position
			// animation component, under the one name GuideFinger.
			this.UISprite_GuideFinger = NGUIUtils.FindUIObject<UISprite>(base.gameObject, "GuideFinger");
		}
		if (this.TweenPosition_GuideFinger == null)
		{
			this.TweenPosition_GuideFinger = NGUIUtils.FindUIObject<TweenPosition>(base.gameObject, "GuideFinger");
		}
		if (this.UISprite_CanUpLevelButton == null)
		{
			this.UISprite_CanUpLevelButton = NGUIUtils.FindUIObject<UISprite>(base.gameObject, "CanUpLevelButton");
		}
		if (this.UILabel_CanUpCostValue == null)
		{
			this.UILabel_CanUpCostValue = NGUIUtils.FindUIObject<UILabel>(base.gameObject, "CanUpCostValue");
		}
		if (this.UISprite_CanUpLevelCostIcon == null)
		{
			this.UISprite_CanUpLevelCostIcon = NGUIUtils.FindUIObject<UISprite>(base.gameObject, "CanUpLevelCostIcon");
		}
		if (this.UILabel_Free == null)
		{
			// The object name here is lowercase, free, while the field is spelled Free; the string
			// passed in is what gets looked up, not the field name.
			this.UILabel_Free = NGUIUtils.FindUIObject<UILabel>(base.gameObject, "free");
		}
	}
}
