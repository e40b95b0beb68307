/*
 * Resolves the letter-collection page's many widget references in one pass. Init calls base.Init
 * first and FillUIData afterwards, so the base setup runs before any null field here is filled.
 * FillUIData is an override, so a call made through the BaseSubUI type reaches it too. Each field
 * is filled only while it is still null, using NGUIUtils.FindUIObject with this gameObject, a
 * component type and a child name.
 */
using UnityEngine;

public class CollectLetterPageDetail : BaseSubUI
{
    public CollectLetterPanel CollectLetterPanel_CollectLetterPage;
    public UIWidget UIWidget_CollectLetterPage;
    public UILabel UILabel_NotActivityTips;
    public UISprite UISprite_CheckPrizeButton;
    public UILabel UILabel_Label;
    public UILabel UILabel_ActivityInfoValue;
    public UILabel UILabel_RestTimeValue;
    public UIGrid UIGrid_LetterItemGrid;
    public UISprite UISprite_LetterItem1;
    public UISprite UISprite_LetterItem2;
    public UISprite UISprite_LetterItem3;
    public UISprite UISprite_LetterItem4;
    public UISprite UISprite_LetterItem5;
    public UISprite UISprite_SkipButton;
    public UISprite UISprite_SkipPriceIcon;
    public UILabel UILabel_SkipPriceValue;
    public UISprite UISprite_BuyBtnNormal;
    public UILabel UILabel_NormalPriceValue;
    public UISprite UISprite_NormalPriceIcon;
    public UISprite UISprite_ButtonGoCollect;
    public UILabel UILabel_GoCollectLabel;
    public UISprite UISprite_ButtonCollected;
    public UISprite UISprite_BuyBtnRMB;
    public UILabel UILabel_BtnRMBValue;
    public UILabel UILabel_BtnRMBPrice;
    public UISprite UISprite_ButtonSelected;
    public UISprite UISprite_BuyButtonNotTips;
    public UILabel UILabel_BuyButtonNotTipsLabel;
    public UILabel UILabel_CharacterName;
    public UISprite UISprite_CharacterProfile;
    public UILabel UILabel_CharacterNameLeft;
    public UISprite UISprite_CharacterProfileLeft;
    public UISprite UISprite_ConditionBase;
    public UILabel UILabel_ConditionValueLeft;
    public UILabel UILabel_CharacterNameRight;
    public UISprite UISprite_CharacterProfileRight;
    public UILabel UILabel_ConditionValueRight;

    /// <summary>
    /// base.Init completes before FillUIData runs. The base setup cannot see the references found
    /// here unless they were already set in the Inspector.
    /// </summary>
    public override void Init()
    {
        base.Init();
        FillUIData();
    }

    public override void FillUIData()
    {
        // Two fields share the name "CollectLetterPage" but ask for different component types,
        // CollectLetterPanel and UIWidget, so both are expected under that one name. Renaming that
        // child in the scene breaks both lookups at once.
        if (CollectLetterPanel_CollectLetterPage == null)
            CollectLetterPanel_CollectLetterPage = NGUIUtils.FindUIObject<CollectLetterPanel>(gameObject, "CollectLetterPage");

        if (UIWidget_CollectLetterPage == null)
            UIWidget_CollectLetterPage = NGUIUtils.FindUIObject<UIWidget>(gameObject, "CollectLetterPage");

        if (UILabel_NotActivityTips == null)
            UILabel_NotActivityTips = NGUIUtils.FindUIObject<UILabel>(gameObject, "NotActivityTips");

        if (UISprite_CheckPrizeButton == null)
            UISprite_CheckPrizeButton = NGUIUtils.FindUIObject<UISprite>(gameObject, "CheckPrizeButton");

        // Unlike its neighbours, this field and its lookup name carry no hint of their role. Check
        // the scene before reusing or renaming the "Label" child.
        if (UILabel_Label == null)
            UILabel_Label = NGUIUtils.FindUIObject<UILabel>(gameObject, "Label");

        if (UILabel_ActivityInfoValue == null)
            UILabel_ActivityInfoValue = NGUIUtils.FindUIObject<UILabel>(gameObject, "ActivityInfoValue");

        if (UILabel_RestTimeValue == null)
            UILabel_RestTimeValue = NGUIUtils.FindUIObject<UILabel>(gameObject, "RestTimeValue");

        if (UIGrid_LetterItemGrid == null)
            UIGrid_LetterItemGrid = NGUIUtils.FindUIObject<UIGrid>(gameObject, "LetterItemGrid");

        // The five letter sprites are separate fields with fixed names, LetterItem1 to
        // LetterItem5. Nothing here iterates the grid's children, so another letter slot needs its
        // own field and its own lookup.
        if (UISprite_LetterItem1 == null)
            UISprite_LetterItem1 = NGUIUtils.FindUIObject<UISprite>(gameObject, "LetterItem1");

        if (UISprite_LetterItem2 == null)
            UISprite_LetterItem2 = NGUIUtils.FindUIObject<UISprite>(gameObject, "LetterItem2");

        if (UISprite_LetterItem3 == null)
            UISprite_LetterItem3 = NGUIUtils.FindUIObject<UISprite>(gameObject, "LetterItem3");

        if (UISprite_LetterItem4 == null)
            UISprite_LetterItem4 = NGUIUtils.FindUIObject<UISprite>(gameObject, "LetterItem4");

        if (UISprite_LetterItem5 == null)
            UISprite_LetterItem5 = NGUIUtils.FindUIObject<UISprite>(gameObject, "LetterItem5");

        // The skip button, its price icon and its price value are three independent lookups, so
        // any one can be found while another stays null.
        if (UISprite_SkipButton == null)
            UISprite_SkipButton = NGUIUtils.FindUIObject<UISprite>(gameObject, "SkipButton");

        if (UISprite_SkipPriceIcon == null)
            UISprite_SkipPriceIcon = NGUIUtils.FindUIObject<UISprite>(gameObject, "SkipPriceIcon");

        if (UILabel_SkipPriceValue == null)
            UILabel_SkipPriceValue = NGUIUtils.FindUIObject<UILabel>(gameObject, "SkipPriceValue");

        // The lookup order follows the field declarations. It has no effect on the results, since
        // each step reads and writes only its own field.
        if (UISprite_BuyBtnNormal == null)
            UISprite_BuyBtnNormal = NGUIUtils.FindUIObject<UISprite>(gameObject, "BuyBtnNormal");

        if (UILabel_NormalPriceValue == null)
            UILabel_NormalPriceValue = NGUIUtils.FindUIObject<UILabel>(gameObject, "NormalPriceValue");

        if (UISprite_NormalPriceIcon == null)
            UISprite_NormalPriceIcon = NGUIUtils.FindUIObject<UISprite>(gameObject, "NormalPriceIcon");

        if (UISprite_ButtonGoCollect == null)
            UISprite_ButtonGoCollect = NGUIUtils.FindUIObject<UISprite>(gameObject, "ButtonGoCollect");

        if (UILabel_GoCollectLabel == null)
            UILabel_GoCollectLabel = NGUIUtils.FindUIObject<UILabel>(gameObject, "GoCollectLabel");

        if (UISprite_ButtonCollected == null)
            UISprite_ButtonCollected = NGUIUtils.FindUIObject<UISprite>(gameObject, "ButtonCollected");

        if (UISprite_BuyBtnRMB == null)
            UISprite_BuyBtnRMB = NGUIUtils.FindUIObject<UISprite>(gameObject, "BuyBtnRMB");

        if (UILabel_BtnRMBValue == null)
            UILabel_BtnRMBValue = NGUIUtils.FindUIObject<UILabel>(gameObject, "BtnRMBValue");

        if (UILabel_BtnRMBPrice == null)
            UILabel_BtnRMBPrice = NGUIUtils.FindUIObject<UILabel>(gameObject, "BtnRMBPrice");

        if (UISprite_ButtonSelected == null)
            UISprite_ButtonSelected = NGUIUtils.FindUIObject<UISprite>(gameObject, "ButtonSelected");

        if (UISprite_BuyButtonNotTips == null)
            UISprite_BuyButtonNotTips = NGUIUtils.FindUIObject<UISprite>(gameObject, "BuyButtonNotTips");

        if (UILabel_BuyButtonNotTipsLabel == null)
            UILabel_BuyButtonNotTipsLabel = NGUIUtils.FindUIObject<UILabel>(gameObject, "BuyButtonNotTipsLabel");

        // Three character blocks follow: an unsuffixed one, a Left one and a Right one. Each has
        // its own name label and profile sprite, resolved by distinct child names such as
        // "CharacterNameLeft".
        if (UILabel_CharacterName == null)
            UILabel_CharacterName = NGUIUtils.FindUIObject<UILabel>(gameObject, "CharacterName");

        if (UISprite_CharacterProfile == null)
            UISprite_CharacterProfile = NGUIUtils.FindUIObject<UISprite>(gameObject, "CharacterProfile");

        if (UILabel_CharacterNameLeft == null)
            UILabel_CharacterNameLeft = NGUIUtils.FindUIObject<UILabel>(gameObject, "CharacterNameLeft");

        if (UISprite_CharacterProfileLeft == null)
            UISprite_CharacterProfileLeft = NGUIUtils.FindUIObject<UISprite>(gameObject, "CharacterProfileLeft");

        // ConditionBase sits between the left and right blocks. Its condition labels carry the
        // Left and Right suffixes, while the unsuffixed character block has no condition label
        // here.
        if (UISprite_ConditionBase == null)
            UISprite_ConditionBase = NGUIUtils.FindUIObject<UISprite>(gameObject, "ConditionBase");

        if (UILabel_ConditionValueLeft == null)
            UILabel_ConditionValueLeft = NGUIUtils.FindUIObject<UILabel>(gameObject, "ConditionValueLeft");

        if (UILabel_CharacterNameRight == null)
            UILabel_CharacterNameRight = NGUIUtils.FindUIObject<UILabel>(gameObject, "CharacterNameRight");

        if (UISprite_CharacterProfileRight == null)
            UISprite_CharacterProfileRight = NGUIUtils.FindUIObject<UISprite>(gameObject, "CharacterProfileRight");

        // After this last lookup, any field that is still null was neither assigned in the
        // Inspector nor returned by FindUIObject. A later call to FillUIData will try it again.
        if (UILabel_ConditionValueRight == null)
            UILabel_ConditionValueRight = NGUIUtils.FindUIObject<UILabel>(gameObject, "ConditionValueRight");
    }
}
