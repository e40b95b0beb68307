/*
 * Lazily created singleton that steps through the result-screen popups in UIGameResultOrderType
 * order. StartShow marks every type unopened and shows the first. SetOrderType marks a type done,
 * then picks and shows the next unopened type. When no entry is unopened, GetCurOrderUIType falls
 * back to LuckyStar.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class UIGameResultOrderManager
{
    //单例模式
    private static UIGameResultOrderManager _instance;
    public UIGameResultOrderType curOrderUIType = UIGameResultOrderType.LuckyStar;

    Dictionary<UIGameResultOrderType, bool> dic_orderType2isOpened = new Dictionary<UIGameResultOrderType, bool>();
    public static UIGameResultOrderManager Instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = new UIGameResultOrderManager();
            }

            return _instance;
        }
    }

    public UIGameResultOrderType GetCurOrderUIType()
    {
        UIGameResultOrderType tempOrderUIType = UIGameResultOrderType.LuckyStar;
        // Returns the first unopened entry in the dictionary's enumeration order; Init fills the
        // dictionary from Enum.GetValues.
        foreach (KeyValuePair<UIGameResultOrderType, bool> keyId in dic_orderType2isOpened)
        {
            if (!keyId.Value)
            {
                return keyId.Key;                
            }
        }
        return tempOrderUIType;
    }

    public void SetOrderType(UIGameResultOrderType type)
    {
        // A type missing from the dictionary, as before Init, is ignored and shows nothing.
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
        int[] types = System.Enum.GetValues(typeof(UIGameResultOrderType)) as int[];
        // Each enum value becomes an unopened entry; an enum holding the same value twice would
        // make Add throw.
        foreach (int type in types)
        {
            dic_orderType2isOpened.Add((UIGameResultOrderType)type, false);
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

    public void DealShowUI(UIGameResultOrderType uiType)
    {
        switch (uiType)
        {
            case UIGameResultOrderType.LuckyStar:
                // The popup shows only when all of these hold. Otherwise LuckyStar, if not yet
                // opened, is marked opened here and the next popup follows at once.
                if (GDM.getSaveAbleData<NewGuideSaveData>().m_iEndGameCount == 2 && GDM.getSaveAbleData<GameData>().GetTimeWithInstallApp() == 0 && LuckyStarNet.Activitying && !LuckyStarNet.HasGoughtLuckyStarReward && !NewGuideSaveData.IsNewGame)
                {
                    UIManager.Pop(UIPop.LuckyStarPopUp);
                }
                else if (dic_orderType2isOpened.ContainsKey(UIGameResultOrderType.LuckyStar) && !dic_orderType2isOpened[UIGameResultOrderType.LuckyStar])
                {
                    SetOrderType(UIGameResultOrderType.LuckyStar);
                }
                break;

            case UIGameResultOrderType.GiftBag:
                // GiftBag calls no SetOrderType here, so the order moves past it only when
                // something else marks it.
                GiftBagMgr.Instance.PopUpGiftPage(UIPage.GameResultUI, true, true, COMMERCIAL_BUY_SCENE.PagePush);
                break;
        }
    }
}
