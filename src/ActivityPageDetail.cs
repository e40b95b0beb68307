/*
 * Caches the activity page's manager, camera and daily-quest parts in the same way. Init runs the
 * base pop-up setup, then fills each field still null by its child name.
 */
using UnityEngine;

public class ActivityPageDetail : BasePopUI {
    public ActivityUIManager ActivityUIManager_ActivityPage;
    public UICamera UICamera__Camera;
    public DailyQuestUIMgr DailyQuestUIMgr_DailyQuest;
    public UIWidget UIWidget_DailyQuest;

    public override void Init() {
        base.Init();
        FillUIData();
    }

    public void FillUIData() {
        if(	ActivityUIManager_ActivityPage == null){
            ActivityUIManager_ActivityPage = NGUIUtils.FindUIObject<ActivityUIManager>(gameObject, "ActivityPage");
        }
        if(	UICamera__Camera == null){
            UICamera__Camera = NGUIUtils.FindUIObject<UICamera>(gameObject, "_Camera");
        }
        if(	DailyQuestUIMgr_DailyQuest == null){
            // Both DailyQuest fields search the same child name, taking its DailyQuestUIMgr and
            // its UIWidget.
            DailyQuestUIMgr_DailyQuest = NGUIUtils.FindUIObject<DailyQuestUIMgr>(gameObject, "DailyQuest");
        }
        if(	UIWidget_DailyQuest == null){
            UIWidget_DailyQuest = NGUIUtils.FindUIObject<UIWidget>(gameObject, "DailyQuest");
        }
    }
}
