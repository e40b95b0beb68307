/*
 * Activity popup that holds the letter-collection and daily-quest panels. Each Open opens the
 * daily quest and shows the letters. Closing, whether by button or escape, records that the player
 * has seen the panel.
 */
using UnityEngine;
using GameResource;

using Object = UnityEngine.Object;

public class ActivityUIManager : BasePopUI
{
	#region MonoBehaviour

    [SerializeField]
    private CollectLetterPanel m_kCollectLetter;


    [SerializeField]
    private DailyQuestUIMgr m_kDailyQuest;

    [SerializeField]
    private UISprite m_kCloseButton;
	#endregion

    public override int BaseUISettingState
    {
        get { return (int)(BASE_UI_SETTING_STATE.UseBlackMask | BASE_UI_SETTING_STATE.UseBoxCollider); }
    }

    #region Inherit

    public override void Init()
    {
        base.Init();

        AddUIClickEvent(m_kCloseButton.gameObject, () =>
        {
            // The close button unpops the popup; the Close override below then sets the seen flag.
            UIManager.UnPop(this);
        });
    } 

    private void OnClickToggle(GameObject go)
    {
        m_kDailyQuest.Open();
    }

    public override void Open(bool bShowOpenAnimation=false,System.Action kOnOpenSuccess=null)
    {
        base.Open(bShowOpenAnimation, kOnOpenSuccess);
        // The daily quest panel opens every time the activity panel opens, and the letter panel
        // shows the current activity's letters.
        m_kDailyQuest.Open();
        m_kCollectLetter.OnShow();
    }

    private void OnClickClose(GameObject go)
    {
        NormalClose();
    }

    public override void Close(bool bShowCloseAnimation=false,System.Action kOnCloseSuccess=null)
    {
        base.Close(bShowCloseAnimation, kOnCloseSuccess);

        // Set after the base close, so only a completed close call marks the panel as seen.
        ActivityManager.m_bHasSeenActivityPanel = true;
    }

    public override void OnEscape()
    {
        base.OnEscape();
        // Escape runs the base handling and then the normal close path.
        NormalClose();
    }
    #endregion
}
