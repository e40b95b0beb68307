/*
 * Lazily created singleton that orders the main-page popups for version update, notice, sign-in
 * and gift bag. StartShow resets every UIOrderType to unopened and shows the first one. In
 * DealShowUI, each case either pops its popup or, when the popup should not show, calls
 * SetOrderType on itself. That marks the type opened and moves straight on to the next unopened
 * type. When no entry is unopened, GetCurOrderUIType returns VersionUpdate.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class UIShowOrderManager
{
    //单例模式
    private static UIShowOrderManager _instance;

    public UIOrderType curOrderUIType = UIOrderType.VersionUpdate;

    Dictionary<UIOrderType, bool> dic_orderType2isOpened = new Dictionary<UIOrderType, bool>();
    public static UIShowOrderManager Instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = new UIShowOrderManager();
            }

            return _instance;
        }
    }

    public UIOrderType GetCurOrderUIType()
    {
        UIOrderType tempOrderUIType = UIOrderType.VersionUpdate;
        // Walks entries in the dictionary's enumeration order, as filled by Init from
        // Enum.GetValues, and returns the first one not yet opened.
        foreach (KeyValuePair<UIOrderType, bool> keyId in dic_orderType2isOpened)
        {
            if (!keyId.Value)
            {
                return keyId.Key;                
            }
        }
        return tempOrderUIType;
    }

    public void SetOrderType(UIOrderType type)
    {
        // Types not in the dictionary, as before Init, are ignored and show nothing.
        if (dic_orderType2isOpened.ContainsKey(type))
            dic_orderType2isOpened[type] = true;
        else
            return;
        curOrderUIType = GetCurOrderUIType();
        DealShowUI(curOrderUIType);
    }

    public void Init()
    {
        dic_orderType2isOpened.Clear();
        int[] types = System.Enum.GetValues(typeof(UIOrderType)) as int[];
        // Each enum value becomes an unopened entry; a duplicate value would make Add throw.
        foreach (int type in types)
        {
            dic_orderType2isOpened.Add((UIOrderType)type, false);
        }
    }

    public void Reset()
    {
        Init();
    }

    public void StartShow()
    {
        Init();
        curOrderUIType = GetCurOrderUIType();
        DealShowUI(curOrderUIType);
    }

    public void DealShowUI(UIOrderType uiType)
    {
        switch (uiType)
        {
            case UIOrderType.VersionUpdate:
                string configValue = ServerConfig.GetConfig(ServerConfigType.GameUpdate);
                // The update popup needs the server config to equal "true" exactly
                // (case-sensitive) and AndroidVersionManager to be active.
                bool activity = configValue.Equals("true");
                if (SingletonOnAwake<AndroidVersionManager>.Instance.bIsActive
                    && activity != false)
                {
                    // The day number is counted from DateTime.MinValue in local time. Two launches
                    // on the same local day give the same curDay, so the popup shows at most once
                    // per day, and the day is saved right after showing.
                    TimeSpan te = (DateTime.Now - DateTime.MinValue);
                    int curDay = (int)te.TotalDays;
                    if (curDay != GDM.getSaveAbleData<CharacterSaveData>().LastTotalDayOpenGameUpdatePop)
                    {
                        UIManager.Pop(UIPop.GameUpdatePopUp);
                        GDM.getSaveAbleData<CharacterSaveData>().LastTotalDayOpenGameUpdatePop = curDay;
                        GDM.getSaveAbleData<CharacterSaveData>().Save();
                    }
                    else
                    {
                        SetOrderType(UIOrderType.VersionUpdate);
                    }
                }
                else
                {
                    SetOrderType(UIOrderType.VersionUpdate);
                }
                break;            

            case UIOrderType.Notice:
                // NoticeDialogPopUp.CanOpen decides whether the notice shows or is skipped.
                if (UIManager.Get<NoticeDialogPopUp>(UIPop.NoticeDialogPopUp).CanOpen())
                {
                    UIManager.Pop(UIPop.NoticeDialogPopUp);
                }
                else
                {
                    SetOrderType(UIOrderType.Notice);
                }
                break;
            case UIOrderType.SignIn:
                bool isSigned = false;
                // The sign-in popup needs a game that is not new, a finished box guide, and
                // NewSignNet.ShouldPopupSignPage; any other case skips to the next type.
                if (!NewGuideSaveData.IsNewGame && NewGuideSaveData.HasExcutedBoxGuide)
                {
                    if (NewSignNet.ShouldPopupSignPage)
                    {
                        isSigned = true;
                        UIManager.Pop(UIPop.SignPopUp);
                    }
                    else
                    {
                        SetOrderType(UIOrderType.SignIn);
                    }
                }
                else
                {
                    SetOrderType(UIOrderType.SignIn);
                }
                break;
            case UIOrderType.GiftBag:
                // GiftBag calls no SetOrderType here, so the order moves past it only when
                // something else marks it.
                GiftBagMgr.Instance.PopUpGiftPage(UIPage.MainPage, true, true, COMMERCIAL_BUY_SCENE.PagePush);
                break;
        }
    }
}
