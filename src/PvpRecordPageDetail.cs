/*
 * Holds the widget references of the arena replay-record popup: its page script, the OK button and
 * its sound, the background, a label, a record item, the grid and the no-record label. Any
 * reference that is still null is filled by looking up a component of the field's type under a
 * fixed object name. Init runs the base setup first and then FillUIData, so the lookups happen as
 * soon as the popup is initialized.
 */
using UnityEngine;

/// <summary>
/// 竞技场录像页面细节
/// </summary>
public class PvpRecordPageDetail : BasePopUI
{
    // PvpRecordPage
    public PvpRecordPage PvpRecordPage_PvpRecordPage;
    // OKButton
    public UIButton UIButton_OKButton;
    public UIPlaySound UIPlaySound_OKButton;
    // Background
    public UISprite UISprite_Background;
    // Label
    public UILabel UILabel_Label;
    // RecordItemUI
    public RecordItemUI RecordItemUI_RecordItemUI;
    // Grid
    public DrarolixTableGrid UIGrid_Grid;
    // NoRecordLabel
    public UILabel UILabel_NoRecordLabel;
    public override void Init()
    {
        base.Init();
        // FillUIData is declared here without override, so in this class it runs from this call or
        // from direct callers.
        FillUIData();
    }
    public void FillUIData()
    {
        if (PvpRecordPage_PvpRecordPage == null)
        {
            PvpRecordPage_PvpRecordPage = NGUIUtils.FindUIObject<PvpRecordPage>(gameObject, "PvpRecordPage");
        }
        if (UIButton_OKButton == null)
        {
            UIButton_OKButton = NGUIUtils.FindUIObject<UIButton>(gameObject, "OKButton");
        }
        if (UIPlaySound_OKButton == null)
        {
            // The sound is looked up under the OKButton name, the same one used for the button, so
            // both come from one object.
            UIPlaySound_OKButton = NGUIUtils.FindUIObject<UIPlaySound>(gameObject, "OKButton");
        }
        if (UISprite_Background == null)
        {
            UISprite_Background = NGUIUtils.FindUIObject<UISprite>(gameObject, "Background");
        } 
        if (UILabel_Label == null)
        {
            UILabel_Label = NGUIUtils.FindUIObject<UILabel>(gameObject, "Label");
        }
        if (RecordItemUI_RecordItemUI == null)
        {
            RecordItemUI_RecordItemUI = NGUIUtils.FindUIObject<RecordItemUI>(gameObject, "RecordItemUI");
        }
        if (UIGrid_Grid == null)
        {
            UIGrid_Grid = NGUIUtils.FindUIObject<DrarolixTableGrid>(gameObject, "Grid");
        }
        if (UILabel_NoRecordLabel == null)
        {
            // Like every other field, this label is only searched for when it is null, so an
            // Inspector assignment takes precedence.
            UILabel_NoRecordLabel = NGUIUtils.FindUIObject<UILabel>(gameObject, "NoRecordLabel");
        }
    }
}
