/*
 * Provides two shared modal dialogs: DialogPage for a message with up to three buttons, and
 * InputDialogPage for a line of text. Each opens through its static Show, which pops the page via
 * UIManager and configures the instance in the pop callback. Visible buttons are chosen by
 * DialogState bit flags. DialogPage reports the choice to one callback after dismissing itself.
 * InputDialogPage hands the text to an optional validator and then to a submit action, and leaves
 * closing to the caller.
 */
using System;
using System.Collections;
using UnityEngine;

/// <summary>
/// Bit flags combined with |. For example, Yes | Close is 1 | 4 = 5, which shows the Yes and Close
/// buttons and hides No.
/// </summary>
public struct DialogState
{
    public static int Yes = 1;
    public static int No = 2;
    public static int Close = 4;
}

public class DialogPage : DialogPageDetail
{
    /// <summary>
    /// Receives true from the Yes button, and false from No, Close, Escape and click-anywhere. Each
    /// ShowDialog replaces it.
    /// </summary>
    Action<bool> m_kCallBack;
    bool m_bClickAnyWhere;

    #region Override
    public override int BaseUISettingState
    {
        get
        {
            return BASE_UI_SETTING_STATE.UseBoxCollider
                | BASE_UI_SETTING_STATE.UseBlackMask;
        }
    }

    public override void Init()
    {
        base.Init();
        AddUIClickEvent(UISprite_YesButton.gameObject, OnClickYesBtn);
        AddUIClickEvent(UISprite_NoButton.gameObject, OnClickNoBtn);
        AddUIClickEvent(UISprite_CloseButton.gameObject, OnClickNoBtn);
        UIEventListener.Get(this.UISprite_NoButton.gameObject).kSound = Sound.sound_8_02;
        UIEventListener.Get(this.UISprite_CloseButton.gameObject).kSound = Sound.sound_8_02;
        
    }

    /// <summary>
    /// Configuration waits for the pop callback, so the fields are set on the instance UIManager
    /// returns once the page is up.
    /// </summary>
    public static void Show(int iState, string content, string title = "提示", Action<bool> callback = null, string yesLabel = "确定", string noLabel = "取消", bool bClickAnyWhere = false)
    {
        UIManager.Pop(UIPop.DialogPage, delegate()
        {
            UIManager.Get<DialogPage>(UIPop.DialogPage).ShowDialog(iState, content, title, callback,
                yesLabel, noLabel, bClickAnyWhere);
        });
    }
    

    public void ShowDialog(int iState, string content, string title = "提示", Action<bool> callback = null,
        string yesLabel = "确定", string noLabel = "取消", bool bClickAnyWhere = false)
    {
        UILabel_Title.text = title;
        m_bClickAnyWhere = bClickAnyWhere;
        // The content label is optional; without it the text is dropped and UpdateDialogPos skips
        // positioning the label.
        if (UILabel_Content != null)
        {
            UILabel_Content.text = content;
        }
        UILabel_YesButtonLabel.text = yesLabel;
        UILabel_NotButtonLabel.text = noLabel;

        NGUITools.SetActive(UISprite_YesButton.gameObject, (iState & DialogState.Yes) != 0);
        NGUITools.SetActive(UISprite_NoButton.gameObject, (iState & DialogState.No) != 0);
        NGUITools.SetActive(UISprite_CloseButton.gameObject, (iState & DialogState.Close) != 0);
        // Runs after the SetActive calls so the layout uses the new set of buttons.
        UIGrid_ButtonGrid.Reposition();

        //Unity bug: GetModle后ShowDialog，需要等待一帧，否则UILabel._lastText会出错
        this.StartCoroutine("UpdateDialogPos");

        m_kCallBack = callback;
    }

    /// <summary>
    /// Waits a frame so the content label's height reflects the new text, then gets a line count by
    /// integer division of height by fontSize. A height of 60 with fontSize 30 gives 2 lines and y
    /// -132. One line gives -145, and any other count, including 0, gives -120.
    /// </summary>
    IEnumerator UpdateDialogPos()
    {
        yield return new WaitForEndOfFrame();


        //description label position
        if (this.UILabel_Content != null)
        {
            int iHeight = this.UILabel_Content.height;
            int iLine = iHeight / UILabel_Content.fontSize;
            if (iLine == 1)
            {
                UILabel_Content.transform.localPosition = new Vector3(0f, -145f, 0f);
            }
            else if (iLine == 2)
            {
                UILabel_Content.transform.localPosition = new Vector3(0f, -132f, 0f);
            }
            else
            {
                UILabel_Content.transform.localPosition = new Vector3(0f, -120f, 0f);
            }
        }

        // A second frame wait comes before the base frame is placed at half its height. height / 2
        // is integer division, so 301 gives y 150.
        yield return new WaitForEndOfFrame();
        //background position
        this.UISprite_BaseFrame.transform.localPosition = new Vector3(0f, this.UISprite_BaseFrame.height / 2, 0f);
    }

    
    public  void OnClickYesBtn()
    {
        // The callback runs from UnPop's completion delegate rather than before the dismissal
        // starts.
        UIManager.UnPop(this, delegate()
        {
            if (m_kCallBack != null)
            {
                m_kCallBack(true);
            }
        }, true);
    }
   
    public void OnClickNoBtn()
    {
        UIManager.UnPop(this, delegate()
        {
            if (m_kCallBack != null)
            {
                m_kCallBack(false);
            }
        }, true);
    }

    public override void OnEscape()
    {
        OnClickNoBtn();
    }

    /// <summary>
    /// Clicks outside the buttons count as No only when Show was given bClickAnyWhere true;
    /// otherwise they are ignored here.
    /// </summary>
    public override void OnClickAnyWhere(GameObject go)
    {
        if (m_bClickAnyWhere)
        {
            base.OnClickAnyWhere(go);
            OnClickNoBtn();
        }
    }
    #endregion
}

public class InputDialogPage : InputDialogPageDetail
{
    /// <summary>
    /// Validator that receives the current text and a reply delegate taking (accepted, errorTip).
    /// Submission goes ahead only when it replies true, which it may do later.
    /// </summary>
    Action<string, Action<bool, string>> m_kCheckInputStringAction;

    Action<string> m_kOnSubmitAction;

    #region Override

    public override int BaseUISettingState
    {
        get
        {
            return BASE_UI_SETTING_STATE.UseBlackMask
                | BASE_UI_SETTING_STATE.UseBoxCollider;
        }
    }

    public override void Init()
    {
        base.Init();
        AddUIClickEvent(UISprite_CloseButton.gameObject, NormalClose);
        AddUIClickEvent(UIButtonScale_YesButton.gameObject, OnClickSubmit);
        UIEventListener.Get(this.UISprite_CloseButton.gameObject).kSound = Sound.sound_8_02;
    }

    public void SetWrongTips(string wrongTips)
    {
        UILabel_WrongTips.text = wrongTips;
        NGUITools.SetActive(UILabel_WrongTips.gameObject, true);
    }

    public override void OnEscape()
    {
        base.OnEscape();
        NormalClose();
    }

    /// <summary>
    /// The tip is hidden before validating, so an error appears only if the validator rejects
    /// again. Without a validator the text is accepted at once. The submit action reads the box
    /// when the reply arrives, not at click time, and the dialog stays open either way.
    /// </summary>
    public void OnClickSubmit()
    {
        Action<bool, string> callback = delegate(bool obj, string wrongTips)
        {
            if (obj)
            {
                if (m_kOnSubmitAction != null)
                {
                    m_kOnSubmitAction(UIInput_Inputbox.value);
                }
            }
            else
            {
                SetWrongTips(wrongTips);
            }
        };
        NGUITools.SetActive(UILabel_WrongTips.gameObject, false);
        if (m_kCheckInputStringAction != null)
        {
            m_kCheckInputStringAction(UIInput_Inputbox.value, callback);
        }
        else
        {
            callback(true, string.Empty);
        }
    }

    public static void Show(int iState,
        string InputBoxContent,
        string title = "提示",
        int InputCharacterLimit = 15,
        Action<string, Action<bool, string>> kCheckInputStringAction = null,
        Action<string> OnSubmitAction = null)
    {
        UIManager.Pop(UIPop.InputDialogPage, delegate()
        {
            UIManager.Get<InputDialogPage>(UIPop.InputDialogPage).ShowInput(
                iState,
                InputBoxContent,
                title,
                InputCharacterLimit,
                kCheckInputStringAction,
                OnSubmitAction);
        });
    }
    public void ShowInput(int iState,
        string InputBoxContent,
        string title = "提示",
        int InputCharacterLimit = 15,
        Action<string, Action<bool, string>> kCheckInputStringAction = null,
        Action<string> OnSubmitAction = null)
    {
        NGUITools.SetActive(UILabel_WrongTips.gameObject, false);
        // Only the Yes and Close flags are used here; a No flag has no button in this dialog.
        NGUITools.SetActive(UIButtonScale_YesButton.gameObject, (iState & DialogState.Yes) > 0);
        NGUITools.SetActive(UISprite_CloseButton.gameObject, (iState & DialogState.Close) > 0);
        UILabel_Title.text = title;
        // InputBoxContent becomes the placeholder text, not the box's value. characterLimit is 15
        // unless the caller passes another value, as AddFriendUIPanel does with 20.
        UIInput_Inputbox.defaultText = InputBoxContent;
        UIInput_Inputbox.characterLimit = InputCharacterLimit;
        m_kCheckInputStringAction = kCheckInputStringAction;
        m_kOnSubmitAction = OnSubmitAction;
    }
    #endregion
}
