/*
 * Queues in-game prompt banners (daily task done, new high score, collected letter, reward, box,
 * gaming item) and plays them one after another in a coroutine. Game events registered in Start
 * and public calls such as GenerateCurrentLetters turn into PromptCmd entries through Show, which
 * also filters repeated high scores and picks a sound. Update polls every frame; when no run is in
 * progress, ShowPrompt starts ShowPromptInList, which takes a snapshot of the queue and for each
 * command plays an effect, shows one banner with the others hidden, waits, shrinks it with a tween
 * and hides it. The bShowPromptInList flag is the only guard against two runs at once, and OnOpen
 * and OnClose reset it.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class PromptAnimPanel : PromptAnimPanelDetail
{
    const float closeTweenDuration = 0.1f;
    /// <summary>
    /// True while a ShowPromptInList run is active; Update and ShowPrompt will not start another
    /// run while it is set.
    /// </summary>
    public bool bShowPromptInList;
    /// <summary>
    /// Last high score that produced a prompt, used by Show to drop scores that differ from it by 5
    /// or less.
    /// </summary>
    private int lastHighScore;
    Transform PromptAnimPoint;
    Transform PromptAnimPoint_Left;
    List<PromptCmd> promptList = new List<PromptCmd>();
    /// <summary>
    /// All banner objects filled in Awake; HideAllPromptAnim deactivates each of them before one is
    /// shown.
    /// </summary>
    List<GameObject> itemList = new List<GameObject>();
    void Awake()
    {
        // Init runs before the lookups below, and the anchor points are searched by child name
        // only if they are not already assigned.
        Init();
        if (PromptAnimPoint == null)
        {
            PromptAnimPoint = transform.FindChild("PromptAnimPoint");
        }

        if (PromptAnimPoint_Left == null)
        {
            PromptAnimPoint_Left = transform.FindChild("PromptAnimPoint2");
        }
        itemList.Add(UILabel_PopupCollectLetter.gameObject);
        itemList.Add(UISprite_PopupTask.gameObject);
        itemList.Add(UISprite_PopupHighScore.gameObject);
        itemList.Add(UISprite_PopupGetProp.gameObject);
        itemList.Add(UISprite_PopupGetReward.gameObject);
        itemList.Add(UISprite_PopupGetItem.gameObject);
    }

    void Update()
    {
        // ShowPrompt itself returns when the queue is empty, so this per-frame call does nothing
        // until Show adds a command.
        if (itemList.Count > 0 && !bShowPromptInList)
        {
            ShowPrompt();
        }
    }

    public void Show(ePromptInGame promptType, string promptStr, float promptTime,int promptParameter = 0,float promptDelayTime = 0f)
    {
        PromptCmd newPromptCmd = new PromptCmd();
        newPromptCmd.promptType = promptType;
        newPromptCmd.promptStr = promptStr;
        newPromptCmd.promptTime = promptTime;
        newPromptCmd.promptParameter = promptParameter;
        newPromptCmd.promptDelayTime = promptDelayTime;
        if (newPromptCmd.promptType == ePromptInGame.New_High_Score)
        {
            // Drops the prompt when the score is zero or within 5 of the last shown score. For
            // example, with lastHighScore 100, a score of 104 is dropped and 106 is queued and
            // becomes the new lastHighScore.
            if (Mathf.Abs(lastHighScore - promptParameter) <= 5 || promptParameter == 0)
            {
                return;
            }
            lastHighScore = promptParameter;
        }
        // New high score and daily task each have their own sound; every other prompt type uses
        // the shared sound.
        switch (promptType)
        {
            case ePromptInGame.New_High_Score:
                newPromptCmd.promptSound = Sound.sound_3_01;
                break;
            case ePromptInGame.Finish_Daily_Task:
                newPromptCmd.promptSound = Sound.sound_3_04;
                break;
            default :
                newPromptCmd.promptSound = Sound.sound_3_02;
                break;
        }
        // Only queued here; playback waits until Update notices the queue and no run is active.
        promptList.Add(newPromptCmd);
    }

    void ShowPrompt()
    {
        if (bShowPromptInList||promptList == null || promptList.Count <= 0)
        {
            return;
        }

        StartCoroutine(ShowPromptInList());
 
    }
    IEnumerator ShowPromptInList()
    {
        // Set before anything else so Update cannot start a second coroutine during the waits
        // below.
        bShowPromptInList = true;
        // Copying and clearing the queue means commands added by Show during this run wait for the
        // next run instead of changing the array being walked.
        PromptCmd[] cmdArray = promptList.ToArray();
        promptList.Clear();
        foreach (PromptCmd cmd in cmdArray)
        {
            if (cmd == null)
            {
                continue;
            }
            // Delays under 0.1 seconds are skipped entirely rather than waited for.
            if (cmd.promptDelayTime >= 0.1f)
            {
                yield return new WaitForSeconds(cmd.promptDelayTime);
            }
            if (cmd.promptSound != Sound.None)
            {
                SingletonOnAwake<AudioManager>.Instance.PlayGameEffectsMusic(cmd.promptSound);
            }
            switch (cmd.promptType)
            {
                case ePromptInGame.Finish_Daily_Task:
                    SingletonOnAwake<EffectControl>.Instance.CreateEffect(eEffectType.ZuiGaoJiLu_EF_2, PromptAnimPoint, cmd.promptTime);
                    SetSelectedObjectActiveAndHideOthers(UISprite_PopupTask.gameObject);

                    // Each case follows the same order: show for promptTime, start the shrink
                    // tween, wait 0.1 seconds for it, then restore scale to one and deactivate so
                    // the next show of this banner starts at full size.
                    yield return new WaitForSeconds(cmd.promptTime);
                    HidePromptByTween(UISprite_PopupTask.gameObject);
                    yield return new WaitForSeconds(0.1f);
                    UISprite_PopupTask.gameObject.transform.localScale = Vector3.one;
                    NGUITools.SetActive(UISprite_PopupTask.gameObject, false);
                    break;
                case ePromptInGame.New_High_Score:
                    SingletonOnAwake<EffectControl>.Instance.CreateEffect(eEffectType.ZuiGaoJiLu_EF, PromptAnimPoint, cmd.promptTime);
                    SetSelectedObjectActiveAndHideOthers(UISprite_PopupHighScore.gameObject);

                    yield return new WaitForSeconds(cmd.promptTime);
                    HidePromptByTween(UISprite_PopupHighScore.gameObject);
                    yield return new WaitForSeconds(0.1f);
                    UISprite_PopupHighScore.gameObject.transform.localScale = Vector3.one;
                    NGUITools.SetActive(UISprite_PopupHighScore.gameObject, false);
                    break;
                case ePromptInGame.Collect_Letter:
                    SingletonOnAwake<EffectControl>.Instance.CreateEffect(eEffectType.ZuiGaoJiLu_EF_2, PromptAnimPoint, cmd.promptTime);
                    // promptParameter here is the number of letters already collected, and it
                    // decides how many letters are highlighted.
                    SetLetterGrid(UIGrid_LetterGrid, cmd.promptStr, cmd.promptParameter);
                    SetSelectedObjectActiveAndHideOthers(UILabel_PopupCollectLetter.gameObject);

                    yield return new WaitForSeconds(cmd.promptTime);
                    HidePromptByTween(UILabel_PopupCollectLetter.gameObject);
                    yield return new WaitForSeconds(0.1f);
                    UILabel_PopupCollectLetter.gameObject.transform.localScale = Vector3.one;
                    NGUITools.SetActive(UILabel_PopupCollectLetter.gameObject, false);
                    break;
                case ePromptInGame.Get_Target_Reward:
                    SingletonOnAwake<EffectControl>.Instance.CreateEffect(eEffectType.ZuiGaoJiLu_EF, PromptAnimPoint_Left, cmd.promptTime);
                    SetSelectedObjectActiveAndHideOthers(UISprite_PopupGetReward.gameObject);
                    UILabel_PopUpGetRewardLabel.text = cmd.promptStr;

                    yield return new WaitForSeconds(cmd.promptTime);
                    HidePromptByTween(UISprite_PopupGetReward.gameObject);
                    yield return new WaitForSeconds(0.1f);
                    UISprite_PopupGetReward.gameObject.transform.localScale = Vector3.one;
                    NGUITools.SetActive(UISprite_PopupGetReward.gameObject, false);
                    break;
                case ePromptInGame.Collect_Box:
                    SingletonOnAwake<EffectControl>.Instance.CreateEffect(eEffectType.ZuiGaoJiLu_EF_2, PromptAnimPoint, cmd.promptTime);
                    SetSelectedObjectActiveAndHideOthers(UISprite_PopupGetProp.gameObject);
                    TweenStart(UISprite_PopupGetProp.gameObject);
                    UILabel_PopUpGetPropLabel.text = cmd.promptStr;

                    yield return new WaitForSeconds(cmd.promptTime);
                    HidePromptByTween(UISprite_PopupGetProp.gameObject);
                    yield return new WaitForSeconds(0.1f);
                    UISprite_PopupGetProp.gameObject.transform.localScale = Vector3.one;
                    NGUITools.SetActive(UISprite_PopupGetProp.gameObject, false);
                    break;
                case ePromptInGame.Collect_GamingItem:
                    SingletonOnAwake<EffectControl>.Instance.CreateEffect(eEffectType.ZuiGaoJiLu_EF_2, PromptAnimPoint, cmd.promptTime);
                    // The parameter selects the icon: 0 gold, 1 diamond, 2 exchange; any other
                    // value keeps the current sprite.
                    switch (cmd.promptParameter)
                    {
                        case 0:
                            UISprite_PopupGetItem.spriteName = "Gold";
                            break;
                        case 1:
                            UISprite_PopupGetItem.spriteName = "Diamond";
                            break;
                        case 2:
                            UISprite_PopupGetItem.spriteName = "CollectExchange";
                            break;
                    }
                    SetSelectedObjectActiveAndHideOthers(UISprite_PopupGetItem.gameObject);
                    TweenStart(UISprite_PopupGetItem.gameObject);
                    UILabel_PopUpGetItemLabel.text = cmd.promptStr;

                    yield return new WaitForSeconds(cmd.promptTime);
                    HidePromptByTween(UISprite_PopupGetItem.gameObject);
                    yield return new WaitForSeconds(0.1f);
                    UISprite_PopupGetItem.gameObject.transform.localScale = Vector3.one;
                    NGUITools.SetActive(UISprite_PopupGetItem.gameObject, false);
                    break;
                default:
                    break;
            }
        }
        // Cleared only when every command has finished, so the next frame's Update can start a run
        // for anything queued meanwhile.
        bShowPromptInList = false;
        yield return null;
    }  
    /// <summary>
    /// 设置字母格子
    /// </summary>
    void SetLetterGrid(UIGrid UIGrid_LetterGrid, string promptStr, int index)
    {
        UILabel[] GetComponentlabel = UIGrid_LetterGrid.GetComponentsInChildren<UILabel>();
        char[] letter = promptStr.ToUpper().ToCharArray();
        // Runs only when 0 ≤ index ≤ word length and the grid has at least as many labels as the
        // word has letters; otherwise only Reposition runs. For "cat" with index 2, labels 0 and 1
        // show C and A in white with an outline, label 2 shows T dimmed, and any further labels
        // are hidden.
        if (GetComponentlabel != null && index >= 0 && letter != null && index <= letter.Length && letter.Length <= GetComponentlabel.Length)
        {
            for (int i = 0; i < index; i++)
            {
                GetComponentlabel[i].applyGradient = true;
                GetComponentlabel[i].color = Color.white;
                GetComponentlabel[i].effectStyle = UILabel.Effect.Outline8;
                GetComponentlabel[i].text = letter[i].ToString();
                NGUITools.SetActive(GetComponentlabel[i].gameObject, true);

            }
            for (int i = index; i < letter.Length; i++)
            {
                GetComponentlabel[i].applyGradient = false;
                GetComponentlabel[i].color = new Color(20 / 255f, 79 / 255f, 113 / 255f);
                GetComponentlabel[i].effectStyle = UILabel.Effect.None;
                GetComponentlabel[i].text = letter[i].ToString();
                NGUITools.SetActive(GetComponentlabel[i].gameObject, true);

            }

            if (letter.Length < GetComponentlabel.Length)
            {
                for (int i = letter.Length; i < GetComponentlabel.Length; i++)
                {
                    NGUITools.SetActive(GetComponentlabel[i].gameObject, false);
                }
            }
        }
        // Always repositions, so the grid re-lays its children after labels are shown or hidden.
        UIGrid_LetterGrid.Reposition();
    }
    void HidePromptByTween(GameObject selected)
    {
        // Only TweenScale components whose target y is 0 are the shrink-out tweens, and only those
        // are restarted from the beginning.
        TweenScale[] tw = selected.GetComponents<TweenScale>();
        for (int i = 0; i < tw.Length; i++)
        {
            if (tw[i] != null)
            {
                if (tw[i].to.y == 0)
                {
                    tw[i].enabled = true;
                    tw[i].ResetToBeginning();
                    tw[i].PlayForward();
                }
            }
        }
    }
    void TweenStart(GameObject selected)
    {
        UITweener[] tw = selected.GetComponents<UITweener>();
        for (int i = 0; i < tw.Length; i++)
        {
            // Only InWindow tweeners are played; the shrink-to-zero TweenScale is skipped so the
            // entrance does not also shrink the banner.
            if (tw[i].tweenType == UITweener.TweenType.InWindow)    //这个类型的暂时只有过场中到达中间
            {
                if (tw[i] is TweenScale && (tw[i] as TweenScale).to.y == 0)
                {
                    continue;
                }
                tw[i].ResetToBeginning();
                tw[i].PlayForward();
            }
         }
    }
    //激活某个提示 并且隐藏其他所有提示
    void SetSelectedObjectActiveAndHideOthers(GameObject selected)
    {
        // Hiding all banners first keeps at most one banner visible at a time.
        HideAllPromptAnim();
        NGUITools.SetActive(selected, true);
    }

    void HideAllPromptAnim()
    {
        if (itemList != null)
        {
            for (int i = 0; i < itemList.Count; i++)
            {
                NGUITools.SetActive(itemList[i].gameObject, false);
            }
        }
    }

    void Start()
    {
        // Each handler registered here is removed in OnDestroy with the same event name.
        EventDispatcher.GameWorld.Regist("FINISH_DAILY_TASK", OnFinishDailyTask);
        EventDispatcher.GameWorld.Regist("GET_GAMING_ITEM_IN_GAME", OnGetPrize);
        EventDispatcher.GameWorld.Regist("GET_BOX", OnGetBox);
        EventDispatcher.GameWorld.Regist("Get_Exchange_Item", OnGetExchangeItem);
    }

    void OnDestroy()
    {
        EventDispatcher.GameWorld.UnRegist("FINISH_DAILY_TASK", OnFinishDailyTask);
        EventDispatcher.GameWorld.UnRegist("GET_GAMING_ITEM_IN_GAME", OnGetPrize);
        EventDispatcher.GameWorld.UnRegist("GET_BOX", OnGetBox);
        EventDispatcher.GameWorld.UnRegist("Get_Exchange_Item", OnGetExchangeItem);
    }
    public void OnOpen()
    {
        bShowPromptInList = false;
    }
    public void OnClose()
    {
        // Resetting the flag lets a new run start when the panel is next used, and hiding every
        // banner leaves none visible after closing.
        bShowPromptInList = false;
        HideAllPromptAnim();
    }
    object OnGetExchangeItem(params object[] objs)
    {
        if (objs.Length == 1)
        {
            int currency = (int)objs[0];
            // The currency value is divided by 10 as a float, so 25 shows as "+2.5"; parameter 2
            // selects the exchange icon.
            float rCurrency = currency / 1f / 10;
            Show(ePromptInGame.Collect_GamingItem, "+" + rCurrency, 1f, 2);
        }
        return null;
    }
    object OnGetBox(params object[] objs)
    {
        if (objs.Length == 1)
        {
            Cfg_ItemConfig cfg_itemConfig = (Cfg_ItemConfig)objs[0];
            // A box item gives no prompt once the saved box count has reached 4; other item types
            // always do.
            if (cfg_itemConfig.ItemType == PLAYER_ITEM_TYPE.Box)
            {
                BoxSaveData box = GDM.getSaveAbleData<BoxSaveData>();
                if (box.OwnBoxNum >= 4)//最多装四个礼包
                {
                    return null;
                }
            }
            UISprite_PopupGetProp.spriteName = cfg_itemConfig.ItemIcon;
            Show(ePromptInGame.Collect_Box, "+" + 1, 1f);
        }

        return null;
    }

    object OnGetPrize(params object[] objs)
    {
        if (objs.Length == 2)
        {
            Cfg_ItemConfig cfg_itemConfig = (Cfg_ItemConfig)objs[0];
            int num = (int)objs[1];
            // Box items are left to the box event and give no prompt here; gold uses icon
            // parameter 0 and any other type uses 1.
            if (cfg_itemConfig.ItemType == PLAYER_ITEM_TYPE.Box)
            {
                return null;
            }
            UISprite_PopupGetProp.spriteName = cfg_itemConfig.ItemIcon;
            Show(ePromptInGame.Collect_GamingItem, "+" + num, 1, cfg_itemConfig.ItemType == PLAYER_ITEM_TYPE.Gold ? 0 : 1);
        }
        return null;
    }
    object OnFinishDailyTask(params object[] objs)
    {
        if (objs.Length > 0)
        {
            string todayTaskStr = (string)objs[0];
            Show(ePromptInGame.Finish_Daily_Task, todayTaskStr, 1.5f);
        }
        return null;
    }
    public void GenerateCurrentLetters()
    {
        int indexTmp = CollectLetterSaveData.mWordCharIndex;  //当前产生的字母处于单词第几位
        // -1 means no letter has been produced, so nothing is shown.
        if (indexTmp == -1)
        {
            return;
        }
        string wordTmp = string.Empty;
        int mWordIndex = CollectLetterSaveData.mLetterIndex;
        string[] listTmp = CollectLetterSaveData.mLetterStrList;
        if (listTmp != null && mWordIndex < listTmp.Length && mWordIndex >= 0)
        {
            wordTmp = listTmp[mWordIndex];     //当前产生的单词内容
        }
        if (wordTmp.Equals(string.Empty))
        {
            Debug.LogError("wordTmp == null,listTmp" + listTmp + " indexTmp:" + mWordIndex);
        }
        else
        {
            // Passes indexTmp + 1 so the letter just produced is counted as collected in
            // SetLetterGrid.
            Show(ePromptInGame.Collect_Letter, wordTmp, 1.5f, indexTmp + 1);
        }
        
        // True when the letter just produced is the last one of the word; an empty word gives -1
        // and cannot match because -1 returned earlier.
        if ((wordTmp.Length - 1) == indexTmp)  //所有字母全部获取到
        {
            DsTrack.MyCustomEventFlow(DlogSceneName.taskSys.ToString(), DlogButtonName.finshTask.ToString(), "13002", string.Empty);    
        }

    }
}
