/*
 * Gathers the NGUI components of one property row into public fields. These include anchors for
 * the centre, left and right areas, frame and icon sprites, a grid with seventeen numbered item
 * sprites, tip labels, and two level-up buttons with their cost labels. Init calls the base setup
 * and then FillUIData, which fetches every field that is still null by the name of a child object
 * under this gameObject. Inspector assignments are left untouched. The PropertyItem,
 * CannotUpLevelButton and CanUpLevelButton nodes each supply two fields, one for each component
 * type asked of that node.
 */
using UnityEngine;

public class PropertyItemDetail : BaseSubUI
{
	public UIWidget UIWidget_PropertyItem;

	public CharacterPropertyItem CharacterPropertyItem_PropertyItem;

	public UIAnchor UIAnchor_Anchor_Center;

	public UISprite UISprite_BaseSprite;

	public UIAnchor UIAnchor_Anchor_Left;

	public UISprite UISprite_PropertyFrame;

	public UISprite UISprite_PropertyIcon;

	public UIGrid UIGrid_Grid;

	public UISprite UISprite_Item1;

	public UISprite UISprite_Item2;

	public UISprite UISprite_Item3;

	public UISprite UISprite_Item4;

	public UISprite UISprite_Item5;

	public UISprite UISprite_Item6;

	public UISprite UISprite_Item7;

	public UISprite UISprite_Item8;

	public UISprite UISprite_Item9;

	public UISprite UISprite_Item10;

	public UISprite UISprite_Item11;

	public UISprite UISprite_Item12;

	public UISprite UISprite_Item13;

	public UISprite UISprite_Item14;

	public UISprite UISprite_Item15;

	public UISprite UISprite_Item16;

	public UISprite UISprite_Item17;

	public UILabel UILabel_PropertyTips;

	public UILabel UILabel_PetAddiveTips;

	public UIAnchor UIAnchor_Anchor_Right;

	public UISprite UISprite_CannotUpLevelButton;

	public UIButtonScale UIButtonScale_CannotUpLevelButton;

	public UILabel UILabel_CannotUpCostValue;

	public UISprite UISprite_CanUpLevelButton;

	public UIButtonScale UIButtonScale_CanUpLevelButton;

	public UILabel UILabel_CanUpCostValue;

	public UISprite UISprite_CostIcon;

	public UILabel UILabel_OwnNum;

	public UISprite UISprite_CheckIcon;

	/// <summary>
	/// Runs FillUIData each time it is called. Because the lookups only touch null fields, a
	/// repeated Init keeps the references already held.
	/// </summary>
	public override void Init()
	{
		base.Init();

		FillUIData();
	}

	/// <summary>
	/// Every block checks its field against null first. With Unity's overloaded equality, a
	/// destroyed component also counts as null and is fetched again by name. No lookup depends on
	/// another field, so the order of the blocks is free.
	/// </summary>
	public override void FillUIData()
	{
		if (UIWidget_PropertyItem == null)
		{
			UIWidget_PropertyItem = NGUIUtils.FindUIObject<UIWidget>(gameObject, "PropertyItem");
		}

		if (CharacterPropertyItem_PropertyItem == null)
		{
			// Uses the same node name as the previous block, but asks for the
			// CharacterPropertyItem script instead of the UIWidget.
			CharacterPropertyItem_PropertyItem = NGUIUtils.FindUIObject<CharacterPropertyItem>(gameObject, "PropertyItem");
		}

		if (UIAnchor_Anchor_Center == null)
		{
			UIAnchor_Anchor_Center = NGUIUtils.FindUIObject<UIAnchor>(gameObject, "Anchor_Center");
		}

		if (UISprite_BaseSprite == null)
		{
			UISprite_BaseSprite = NGUIUtils.FindUIObject<UISprite>(gameObject, "BaseSprite");
		}

		if (UIAnchor_Anchor_Left == null)
		{
			UIAnchor_Anchor_Left = NGUIUtils.FindUIObject<UIAnchor>(gameObject, "Anchor_Left");
		}

		if (UISprite_PropertyFrame == null)
		{
			UISprite_PropertyFrame = NGUIUtils.FindUIObject<UISprite>(gameObject, "PropertyFrame");
		}

		if (UISprite_PropertyIcon == null)
		{
			UISprite_PropertyIcon = NGUIUtils.FindUIObject<UISprite>(gameObject, "PropertyIcon");
		}

		// The grid and Item1 to Item17 are each looked up separately by name. Nothing here
		// enumerates the grid's children, so an eighteenth item sprite would need its own field
		// and its own block.
		if (UIGrid_Grid == null)
		{
			UIGrid_Grid = NGUIUtils.FindUIObject<UIGrid>(gameObject, "Grid");
		}

		if (UISprite_Item1 == null)
		{
			// Each ItemN field is matched to the node with the same number, from Item1 through
			// Item17.
			UISprite_Item1 = NGUIUtils.FindUIObject<UISprite>(gameObject, "Item1");
		}

		if (UISprite_Item2 == null)
		{
			UISprite_Item2 = NGUIUtils.FindUIObject<UISprite>(gameObject, "Item2");
		}

		if (UISprite_Item3 == null)
		{
			UISprite_Item3 = NGUIUtils.FindUIObject<UISprite>(gameObject, "Item3");
		}

		if (UISprite_Item4 == null)
		{
			UISprite_Item4 = NGUIUtils.FindUIObject<UISprite>(gameObject, "Item4");
		}

		if (UISprite_Item5 == null)
		{
			UISprite_Item5 = NGUIUtils.FindUIObject<UISprite>(gameObject, "Item5");
		}

		if (UISprite_Item6 == null)
		{
			UISprite_Item6 = NGUIUtils.FindUIObject<UISprite>(gameObject, "Item6");
		}

		if (UISprite_Item7 == null)
		{
			UISprite_Item7 = NGUIUtils.FindUIObject<UISprite>(gameObject, "Item7");
		}

		if (UISprite_Item8 == null)
		{
			UISprite_Item8 = NGUIUtils.FindUIObject<UISprite>(gameObject, "Item8");
		}

		if (UISprite_Item9 == null)
		{
			UISprite_Item9 = NGUIUtils.FindUIObject<UISprite>(gameObject, "Item9");
		}

		if (UISprite_Item10 == null)
		{
			UISprite_Item10 = NGUIUtils.FindUIObject<UISprite>(gameObject, "Item10");
		}

		if (UISprite_Item11 == null)
		{
			UISprite_Item11 = NGUIUtils.FindUIObject<UISprite>(gameObject, "Item11");
		}

		if (UISprite_Item12 == null)
		{
			UISprite_Item12 = NGUIUtils.FindUIObject<UISprite>(gameObject, "Item12");
		}

		if (UISprite_Item13 == null)
		{
			UISprite_Item13 = NGUIUtils.FindUIObject<UISprite>(gameObject, "Item13");
		}

		if (UISprite_Item14 == null)
		{
			UISprite_Item14 = NGUIUtils.FindUIObject<UISprite>(gameObject, "Item14");
		}

		if (UISprite_Item15 == null)
		{
			UISprite_Item15 = NGUIUtils.FindUIObject<UISprite>(gameObject, "Item15");
		}

		if (UISprite_Item16 == null)
		{
			UISprite_Item16 = NGUIUtils.FindUIObject<UISprite>(gameObject, "Item16");
		}

		if (UISprite_Item17 == null)
		{
			UISprite_Item17 = NGUIUtils.FindUIObject<UISprite>(gameObject, "Item17");
		}

		if (UILabel_PropertyTips == null)
		{
			UILabel_PropertyTips = NGUIUtils.FindUIObject<UILabel>(gameObject, "PropertyTips");
		}

		if (UILabel_PetAddiveTips == null)
		{
			// The node name PetAddiveTips is used exactly as spelled. Renaming the node in the
			// scene without changing this string would stop the lookup from matching it.
			UILabel_PetAddiveTips = NGUIUtils.FindUIObject<UILabel>(gameObject, "PetAddiveTips");
		}

		if (UIAnchor_Anchor_Right == null)
		{
			UIAnchor_Anchor_Right = NGUIUtils.FindUIObject<UIAnchor>(gameObject, "Anchor_Right");
		}

		if (UISprite_CannotUpLevelButton == null)
		{
			// The cannot-level-up and can-level-up buttons are two separate nodes. Each one
			// supplies a sprite, a UIButtonScale and its own cost label, and both sets are fetched
			// here whichever button is shown.
			UISprite_CannotUpLevelButton = NGUIUtils.FindUIObject<UISprite>(gameObject, "CannotUpLevelButton");
		}

		if (UIButtonScale_CannotUpLevelButton == null)
		{
			UIButtonScale_CannotUpLevelButton = NGUIUtils.FindUIObject<UIButtonScale>(gameObject, "CannotUpLevelButton");
		}

		if (UILabel_CannotUpCostValue == null)
		{
			UILabel_CannotUpCostValue = NGUIUtils.FindUIObject<UILabel>(gameObject, "CannotUpCostValue");
		}

		if (UISprite_CanUpLevelButton == null)
		{
			UISprite_CanUpLevelButton = NGUIUtils.FindUIObject<UISprite>(gameObject, "CanUpLevelButton");
		}

		if (UIButtonScale_CanUpLevelButton == null)
		{
			UIButtonScale_CanUpLevelButton = NGUIUtils.FindUIObject<UIButtonScale>(gameObject, "CanUpLevelButton");
		}

		if (UILabel_CanUpCostValue == null)
		{
			UILabel_CanUpCostValue = NGUIUtils.FindUIObject<UILabel>(gameObject, "CanUpCostValue");
		}

		if (UISprite_CostIcon == null)
		{
			// CostIcon, OwnNum and CheckIcon are nodes that each supply a single component to this
			// class.
			UISprite_CostIcon = NGUIUtils.FindUIObject<UISprite>(gameObject, "CostIcon");
		}

		if (UILabel_OwnNum == null)
		{
			UILabel_OwnNum = NGUIUtils.FindUIObject<UILabel>(gameObject, "OwnNum");
		}

		if (UISprite_CheckIcon == null)
		{
			UISprite_CheckIcon = NGUIUtils.FindUIObject<UISprite>(gameObject, "CheckIcon");
		}
	}
}
