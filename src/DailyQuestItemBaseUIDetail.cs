/*
 * Binds the daily-quest entry's widgets to fields. Init runs the base initialization and then
 * FillUIData. FillUIData resolves every field that is still null by searching this object's
 * hierarchy with NGUIUtils.FindUIObject, using the object name paired with that field. Fields that
 * already hold a reference are left as they are, so assignments made before Init survive.
 */
using UnityEngine;

public class DailyQuestItemBaseUIDetail : BaseSubUI 
{
    /// <summary>
    /// The quest component is looked up under the object name "DailyQuestItemBaseUI", not under its
    /// type name, so renaming that object in the hierarchy stops this lookup from matching.
    /// </summary>
    public DailyQuestItem DailyQuestItem_DailyQuestItemBaseUI;
    public UISprite UISprite_PrizeIcon;
    public UILabel UILabel_PirzeNum;
    public UILabel UILabel_ConditionLabel;
    public UISprite UISprite_ConditionProgressFront;
    public UILabel UILabel_ConditionValue;
    public UISprite UISprite_GetPrizeButton;
    public UILabel UILabel_ProgressingLabel;
    public UILabel UILabel_GottedPrizeLabel;

    public override void Init ()
    {
        base.Init ();
        FillUIData ();
    }

    public override void FillUIData()
    {
        // Each block checks for null first, so a second FillUIData call retries only the fields
        // that are still unresolved.
        if (DailyQuestItem_DailyQuestItemBaseUI == null)
        {
            DailyQuestItem_DailyQuestItemBaseUI = NGUIUtils.FindUIObject<DailyQuestItem>(gameObject,"DailyQuestItemBaseUI");
        }

        if (UISprite_PrizeIcon == null)
        {
            UISprite_PrizeIcon = NGUIUtils.FindUIObject<UISprite>(gameObject,"PrizeIcon");
        }

        if (UILabel_PirzeNum == null)
        {
            UILabel_PirzeNum = NGUIUtils.FindUIObject<UILabel>(gameObject,"PirzeNum");
        }

        if (UILabel_ConditionLabel == null)
        {
            UILabel_ConditionLabel = NGUIUtils.FindUIObject<UILabel>(gameObject,"ConditionLabel");
        }

        if (UISprite_ConditionProgressFront == null)
        {
            UISprite_ConditionProgressFront = NGUIUtils.FindUIObject<UISprite>(gameObject,"ConditionProgressFront");
        }

        if (UILabel_ConditionValue == null)
        {
            UILabel_ConditionValue = NGUIUtils.FindUIObject<UILabel>(gameObject,"ConditionValue");
        }

        if (UISprite_GetPrizeButton == null)
        {
            UISprite_GetPrizeButton = NGUIUtils.FindUIObject<UISprite>(gameObject,"GetPrizeButton");
        }

        if (UILabel_ProgressingLabel == null)
        {
            UILabel_ProgressingLabel = NGUIUtils.FindUIObject<UILabel>(gameObject,"ProgressingLabel");
        }

        if (UILabel_GottedPrizeLabel == null)
        {
            // The key "GottedPrizeLabel" must match the hierarchy object's name exactly as
            // spelled, and so must "PirzeNum" above.
            UILabel_GottedPrizeLabel = NGUIUtils.FindUIObject<UILabel>(gameObject,"GottedPrizeLabel");
        }
    }
}
