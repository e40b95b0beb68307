/*
 * Binds the parts of one arena entry item. On the root object these are its sound, center-scale,
 * controller, button, widget and drag-scroll components. Its child labels and texture show the
 * name, the room image, the dragon coin cost and reward, and an activity block with a name, reward
 * and time. Init runs the base setup and then FillUIData, which fills each reference still null by
 * name under this game object and leaves references assigned earlier unchanged.
 */
using UnityEngine;

public class ArenaEnterItemUIDetail : BaseSubUI
{
	public UIPlaySound UIPlaySound_ArenaEnterItemUI;

	public UICenterScale UICenterScale_ArenaEnterItemUI;

	public ArenaEnterItemUI ArenaEnterItemUI_ArenaEnterItemUI;

	public UIButton UIButton_ArenaEnterItemUI;

	public UIWidget UIWidget_ArenaEnterItemUI;

	public UIDragScrollView UIDragScrollView_ArenaEnterItemUI;

	public UILabel UILabel_NameLabel;

	public UITexture UITexture_RoomTexture;

	public UILabel UILabel_CostDragonCoin;

	public UILabel UILabel_RewardDragonCoin;

	public UIWidget UIWidget_Activity;

	public UILabel UILabel_ActivityName;

	public UILabel UILabel_ActivityReward;

	public UILabel UILabel_ActivityTime;

	public ArenaEnterItemUIDetail()
	{
	}

	public override void Init()
	{
		base.Init();
		this.FillUIData();
	}

	public override void FillUIData()
	{
		if (this.UIPlaySound_ArenaEnterItemUI == null)
		{
			// Six components are fetched under the same name, ArenaEnterItemUI, each by a
			// different type, so renaming that object means changing all six strings.
			this.UIPlaySound_ArenaEnterItemUI = NGUIUtils.FindUIObject<UIPlaySound>(base.gameObject, "ArenaEnterItemUI");
		}
		if (this.UICenterScale_ArenaEnterItemUI == null)
		{
			this.UICenterScale_ArenaEnterItemUI = NGUIUtils.FindUIObject<UICenterScale>(base.gameObject, "ArenaEnterItemUI");
		}
		if (this.ArenaEnterItemUI_ArenaEnterItemUI == null)
		{
			this.ArenaEnterItemUI_ArenaEnterItemUI = NGUIUtils.FindUIObject<ArenaEnterItemUI>(base.gameObject, "ArenaEnterItemUI");
		}
		if (this.UIButton_ArenaEnterItemUI == null)
		{
			this.UIButton_ArenaEnterItemUI = NGUIUtils.FindUIObject<UIButton>(base.gameObject, "ArenaEnterItemUI");
		}
		if (this.UIWidget_ArenaEnterItemUI == null)
		{
			this.UIWidget_ArenaEnterItemUI = NGUIUtils.FindUIObject<UIWidget>(base.gameObject, "ArenaEnterItemUI");
		}
		if (this.UIDragScrollView_ArenaEnterItemUI == null)
		{
			// In NGUI, a UIDragScrollView passes a drag that starts on this item on to the
			// enclosing scroll view.
			this.UIDragScrollView_ArenaEnterItemUI = NGUIUtils.FindUIObject<UIDragScrollView>(base.gameObject, "ArenaEnterItemUI");
		}
		if (this.UILabel_NameLabel == null)
		{
			this.UILabel_NameLabel = NGUIUtils.FindUIObject<UILabel>(base.gameObject, "NameLabel");
		}
		if (this.UITexture_RoomTexture == null)
		{
			this.UITexture_RoomTexture = NGUIUtils.FindUIObject<UITexture>(base.gameObject, "RoomTexture");
		}
		if (this.UILabel_CostDragonCoin == null)
		{
			this.UILabel_CostDragonCoin = NGUIUtils.FindUIObject<UILabel>(base.gameObject, "CostDragonCoin");
		}
		if (this.UILabel_RewardDragonCoin == null)
		{
			this.UILabel_RewardDragonCoin = NGUIUtils.FindUIObject<UILabel>(base.gameObject, "RewardDragonCoin");
		}
		if (this.UIWidget_Activity == null)
		{
			this.UIWidget_Activity = NGUIUtils.FindUIObject<UIWidget>(base.gameObject, "Activity");
		}
		// The activity labels are looked up by name from this game object, not from the Activity
		// widget found just above.
		if (this.UILabel_ActivityName == null)
		{
			this.UILabel_ActivityName = NGUIUtils.FindUIObject<UILabel>(base.gameObject, "ActivityName");
		}
		if (this.UILabel_ActivityReward == null)
		{
			this.UILabel_ActivityReward = NGUIUtils.FindUIObject<UILabel>(base.gameObject, "ActivityReward");
		}
		if (this.UILabel_ActivityTime == null)
		{
			this.UILabel_ActivityTime = NGUIUtils.FindUIObject<UILabel>(base.gameObject, "ActivityTime");
		}
	}
}
